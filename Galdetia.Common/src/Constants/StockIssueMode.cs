/*
 * Three modes, 0 to 2, with aliases. DeleteMode and Issue equal Cancel (1), not Delete or
 * IssueMode.
 */
namespace Galdetia.Common.Constants
{
    public enum StockIssueMode
    {
        Delete = 0,
        Cancel =1,
        Finish =2,
        F8 = Delete,
        F9 = Cancel,
        DeleteMode = Cancel,
        Issue = Cancel,
        F13 = Finish,
        IssueMode = Finish,
        Fetched = Finish
    }
}
