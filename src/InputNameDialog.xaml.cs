using System.Windows;

namespace DiceGame
{
    /// <summary>
    /// Диалог ввода имени игрока для сохранения рекорда
    /// </summary>
    public partial class InputNameDialog : Window
    {
        /// <summary>
        /// Инициализация окна
        /// </summary>
        public InputNameDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Введенное имя игрока
        /// </summary>
        public string ResponseText
        {
            get { return NameTextBox.Text; }
        }

        /// <summary>
        /// обработка нажатия кнопки OK, закрывает форму с подтверждением
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        /// <summary>
        /// обработка нажатия кнопки Отмена, закрывает форму без сохранения
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
