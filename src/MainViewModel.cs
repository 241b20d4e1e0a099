/*
 * Declares an empty main view model for the DevExpress MVVM framework.
 */
using DevExpress.Mvvm.DataAnnotations;

namespace DesktopCMS_Pro
{
    /// <summary>
    /// DevExpress generates a runtime subclass adding change notification and commands.
    /// </summary>
    [POCOViewModel]
    public class MainViewModel
    {
        public MainViewModel() { }
     }
}
