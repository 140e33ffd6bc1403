/// <summary>
/// The versions of the asset bundles.
/// </summary>
public class BundleVersioning
{
}
