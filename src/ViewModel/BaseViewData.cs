namespace IxteRia.ViewModel
{
    /// <summary>Base class for all view models</summary>
    public abstract class BaseViewData : ObservableObject
    {
        /// <summary>Initializes a new instance of the <see cref="BaseViewData" /> class.</summary>
        protected BaseViewData() { }
    }
}
