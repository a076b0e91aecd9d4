/// <summary>The icon set as the base forms name it, global::cmono.</summary>
public class cmono : GalviDex.resdata.cmono
{
}
