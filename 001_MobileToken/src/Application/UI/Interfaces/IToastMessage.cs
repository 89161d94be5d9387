using MobileToken.Application.UI.Model;

namespace MobileToken.Application.UI.Interfaces
{
    /// <summary>
    /// Toast message.
    /// </summary>
    public interface IToastMessage
    {
        /// <summary>
        /// Show the specified IN_Config.
        /// </summary>
        /// <param name="IN_Config">I n_ config.</param>
        void Show(ToastConfig IN_Config);
    }
}
