using System.Data.Entity;

/// <summary>
/// Класс подключения к БД
/// </summary>
namespace DiceGame
{
    /// <summary>
    /// Reads the connection string named DefaultConnection from the application configuration.
    /// </summary>
    class ApplicationContext: DbContext
    {
        /// <summary>
        /// имя БД в её подключении
        /// </summary>
        public ApplicationContext() : base("DefaultConnection") { }

        /// <summary>
        /// Таблица БД с данными рекордов
        /// </summary>
        public DbSet<ScoreRecord> ScoreRecords { get; set; }
    }
}
