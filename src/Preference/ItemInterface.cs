/*
 * Shared contract letting preference rows be loaded and read uniformly.
 */
namespace AlveVan.Preference
{
    public interface ItemInterface
    {
        void SetPropertyValue(object value);
        string GetPropertyValue();
        string GetPropertyKey();
        string GetComment();
    }
}
