/*
 * Two language codes, Ko and En, with underlying values 0 and 1.
 */
namespace CommonLibrary.Enums
{
    public enum LanguageCode
    {
        Ko,
        En,
    }
}
