/*
 * The app's strings in the chosen language, from AppResources. SetCulture switches the language
 * for the whole app and tells bindings to the indexer to read their strings again. Each supported
 * language code is also a key whose string is that language's name, for the settings' picker.
 */
using System.ComponentModel;
using SelbeNix.Resources.Languages;

namespace SelbeNix.Services;

public class LocalizationResourceManager : INotifyPropertyChanged
{
    public static LocalizationResourceManager Instance { get; } = new LocalizationResourceManager();

    /// <summary>
    /// The language codes in the settings' picker order; the first is the default.
    /// </summary>
    public IList<string> SupportedLanguages { get; } = new List<string> { "en", "zh-TW" };

    public event PropertyChangedEventHandler PropertyChanged;

    private LocalizationResourceManager()
    {
    }

    /// <summary>
    /// The string under the key in the current language (English when the language has none);
    /// the key itself when no language has it.
    /// </summary>
    public object this[string resourceKey]
    {
        get => AppResources.ResourceManager.GetString(resourceKey, AppResources.Culture) ?? resourceKey;
    }

    /// <summary>
    /// The supported code of the app's culture or of the language it belongs to (en-GB gives
    /// "en"); the default code when neither is supported.
    /// </summary>
    public string GetCurAppLanguage()
    {
        for (CultureInfo culture = AppResources.Culture ?? CultureInfo.CurrentUICulture; culture.Name != ""; culture = culture.Parent)
        {
            if (SupportedLanguages.Contains(culture.Name))
            {
                return culture.Name;
            }
        }
        return SupportedLanguages[0];
    }

    public void SetCulture(CultureInfo culture)
    {
        AppResources.Culture = culture;
        CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
    }
}
