/*
 * Two three-member enums that name date parts, split into propertyDateB and propertyDateI.
 */
namespace HebrewDate.Louah
{
    public enum propertyDateB
    {
        yom, hodesh, yom_shavoua
    }

    public enum propertyDateI
    {
        shana, num_hodesh, num_shavoua
    }
}
