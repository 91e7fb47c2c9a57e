/*
 * Declares an enum naming license kinds, numbered from zero in order.
 */
namespace LicenseMan
{
    public enum License
    {
        /// <summary>
        /// Valid is zero, so an unset License field defaults to Valid.
        /// </summary>
        Valid,
        Evaluation,
        None,
        Base,
        BaseConcurrent,
        FullConcurrent,
        Temporary
    }
}
