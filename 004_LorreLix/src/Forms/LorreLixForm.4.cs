namespace LorreLix.Forms
{

    /// <summary>
    /// A callback that takes no arguments and returns nothing.
    /// </summary>
    public delegate void DelegateAdminMode();

}
