using System.Windows;

namespace DiceGame
{
    /// <summary>
    /// Приложение, открывает главное окно игры
    /// </summary>
    public partial class App : Application
    {
    }
}
