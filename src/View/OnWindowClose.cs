/*
 * Declares a delegate shaped like a standard sender-and-EventArgs event handler.
 */
using System;

namespace IxteRia.View
{
    public delegate void OnWindowClose(object sender, System.EventArgs e);
}
