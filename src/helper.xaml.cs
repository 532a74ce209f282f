using System.Windows;

namespace DiceGame
{
    /// <summary>
    /// Окно помощи с правилами игры
    /// </summary>
    public partial class helper : Window
    {
        /// <summary>
        /// Инициализация окна
        /// </summary>
        public helper()
        {
            InitializeComponent();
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
