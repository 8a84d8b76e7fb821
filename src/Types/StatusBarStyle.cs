/*
 * Light gives a blue navigation bar with white text in BaseContentPage.
 */
namespace Calnenor.SYROREL.UI.Types
{
    public enum StatusBarStyle
    {
        Light,
        Dark
    }
}
