using System.Data.Entity;
using System.Linq;
using System.Windows;

namespace DiceGame
{
    /// <summary>
    /// Вывод записей рекордов
    /// </summary>
    public partial class TopScoreWindow : Window
    {
        /// <summary>
        /// Таблица данных, извлеченных из БД, тут они БД отображются в таблице
        /// </summary>
        ApplicationContext db;

        /// <summary>
        /// Инициализация данных, подгрузка данных из базы 
        /// </summary>
        public TopScoreWindow()
        {
            // Load fills the context cache, but ToList runs its own query. The grid therefore gets
            // a plain list snapshot, which does not update when records are added later.
            InitializeComponent();
            db = new ApplicationContext();
            db.ScoreRecords.Load();
            ScoreGrid.ItemsSource = db.ScoreRecords.ToList();
            Closed += (sender, e) => db.Dispose();
        }

        /// <summary>
        /// обработка нажатия кнопки Close, закрывает эту форму
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
