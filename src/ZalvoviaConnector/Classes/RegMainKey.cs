using Microsoft.Win32;

namespace ZalvoviaConnector.Classes
{
    /// <summary>
    /// The registry hives, named as the Windows API names them.
    /// </summary>
    public enum RegMainKey
    {
        HKEY_CURRENT_USER = RegistryHive.CurrentUser
    }
}
