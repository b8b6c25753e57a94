/*
 * Declares a parameterless callback type that returns nothing.
 */
namespace LorreLix.Forms
{
    public delegate void DelegateAdminMode();
}
