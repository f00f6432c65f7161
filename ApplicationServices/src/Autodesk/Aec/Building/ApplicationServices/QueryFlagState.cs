/*
 * Three-way choice for filtering on a flag: ignore it, or match only true or only false values.
 */
namespace Autodesk.Aec.Building.ApplicationServices
{
    public enum QueryFlagState
    {
        IgnoreFlag = 0,
        FindOnlyTrue = 1,
        FindOnlyFalse = 2
    }
}
