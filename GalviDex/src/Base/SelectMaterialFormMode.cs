/*
 * Switches between selecting a material (the default, 0) and selecting a classification (1).
 */
namespace GalviDex.Base
{
    public enum SelectMaterialFormMode
    {
        SelectClassification = 1,
        SelectMaterial = 0
    }
}
