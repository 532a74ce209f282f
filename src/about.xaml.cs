using System.Windows;

namespace DiceGame
{
    /// <summary>
    /// Окно сведений о программе
    /// </summary>
    public partial class about : Window
    {
        /// <summary>
        /// Инициализация окна
        /// </summary>
        public about()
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
