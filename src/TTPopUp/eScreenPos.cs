/*
 * Picks the screen corner where UCPopUp.Show places a pop-up.
 */
namespace TTPopUp
{
    public enum eScreenPos
    {
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom
    }
}
