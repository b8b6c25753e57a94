namespace LorreLix.Forms
{
    /// <summary>
    ///     Provides delegate for Admin Mode
    /// </summary>
    public delegate void DelegateAdminMode();
}
