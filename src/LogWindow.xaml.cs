using System.IO;
using System.Windows;

namespace DiceGame
{
    /// <summary>
    /// Вывод хроники игр из файла лога
    /// </summary>
    public partial class LogWindow : Window
    {
        /// <summary>
        /// Инициализация окна, чтение файла GameLog.txt, который пишет главное окно. До первой игры файла нет, и окно пустое
        /// </summary>
        public LogWindow()
        {
            InitializeComponent();
            if (File.Exists("GameLog.txt"))
            {
                LogTextBox.Text = File.ReadAllText("GameLog.txt");
            }
        }

        /// <summary>
        /// обработка нажатия кнопки Закрыть, закрывает эту форму
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
