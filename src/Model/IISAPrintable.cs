namespace ISADotNet
{
    /// <summary>
    /// A model object that can print itself as short display text.
    /// </summary>
    public interface IISAPrintable
    {
        string PrintCompact();
    }
}
