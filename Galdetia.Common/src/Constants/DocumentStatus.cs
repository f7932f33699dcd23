/*
 * Document states numbered 0 to 6; an unset value reads as Live (0).
 */
namespace Galdetia.Common.Constants
{
    public enum DocumentStatus
    {
        Live =0,
        OnHold =1,
        Completed =2,
        Disputed =3,
        Cancelled =4,
        Draft =5,
        Printed =6
    }
}
