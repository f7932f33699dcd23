/*
 * Issue, return or unset page mode; the Mode-suffixed names and NotSet are aliases sharing those
 * values.
 */
namespace Galdetia.Common.Constants
{
    public enum IssueReturnPageMode
    {
        Issue =0,
        Return =1,
        Unspecified =2,
        IssueMode = Issue,
        ReturnMode = Return,
        NotSet = Unspecified
    }
}
