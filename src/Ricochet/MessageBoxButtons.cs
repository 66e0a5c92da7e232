/*
 * Three message box button options, valued 0, 1 and 2 in order.
 */
namespace Ricochet
{
    public enum MessageBoxButtons
    {
        AButton,
        Both,
        None
    }
}
