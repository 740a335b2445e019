namespace WelrevexStyle
{
    /// <summary>
    /// A control that can be restricted: it looks disabled and ignores input, but still raises
    /// MouseEnter so its form can tell the user why.
    /// </summary>
    public interface IRestrictable
    {
        bool Restricted { get; set; }
    }
}
