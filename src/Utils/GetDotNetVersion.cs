/*
 * Reports whether the .NET Framework 4 release number stored in the local machine's registry is at
 * least 461308. The check returns false when the key or its Release value is missing.
 */
using Microsoft.Win32;

namespace IxteRia.Utils
{
    public class GetDotNetVersion
    {
        public  static bool GetVer()
        {
            return Get471PlusFromRegistry();
            

        }
        private  static bool Get471PlusFromRegistry()
        {
            // The 32-bit registry view is opened explicitly, so the same key path is read whatever
            // the process bitness.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                if (ndpKey != null && ndpKey.GetValue("Release") != null)
                {
                    // The cast expects Release to be stored as a DWORD; a value of another type
                    // throws here.
                    return (CheckFor471PlusVersion((int)ndpKey.GetValue("Release")));
                }
                else
                {
                    return false;
                }
            }
        }

        // Checking the version using >= enables forward compatibility.
        private static bool CheckFor471PlusVersion(int releaseKey)
        { 
            if (releaseKey >= 461308)
            {
                return true;
                
            }
            else
            {
                return false;
                
            }
            
        }
    }

}
