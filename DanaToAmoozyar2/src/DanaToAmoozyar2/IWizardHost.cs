namespace DanaToAmoozyar2
{
    /// <summary>The wizard pages that the data-file page leads back and on to.</summary>
    public interface IWizardHost
    {
        IFrmP1 Page1 { get; }

        IFrmP25 Page25 { get; }
    }
}
