/*
 * Sales order line kinds 0 to 3; StandardItem (0) is the default.
 */
namespace Galdetia.Common.Constants
{
    public enum SalesOrderLineType
    {
        StandardItem =0,
        FreeTextItem =1,
        AdditionalCharge =2,
        CommentLine =3
    }
}
