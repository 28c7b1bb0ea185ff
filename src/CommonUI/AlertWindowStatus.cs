/*
 * Alert window layouts, a lone OK button or Confirm; OnlyOkBtn is the default.
 */
namespace CommonUI
{
    public enum AlertWindowStatus
    {
        OnlyOkBtn,
        Confirm
    }
}
