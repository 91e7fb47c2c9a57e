/*
 * Seven states numbered 0 to 6, so the default value is Valid, not None.
 */
namespace LicenseMan
{
    public enum License { Valid, Evaluation, None, Base, BaseConcurrent, FullConcurrent, Temporary };
}
