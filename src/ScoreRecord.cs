using System;

namespace DiceGame
{
    /// <summary>
    /// Запись рекорда в таблице БД
    /// </summary>
    public class ScoreRecord
    {
        /// <summary> ключ записи </summary>
        public int Id { get; set; }

        /// <summary> имя игрока </summary>
        public string GamerName { get; set; }

        /// <summary> дата и время записи рекорда </summary>
        public DateTime GameDate { get; set; }

        /// <summary> рекордный счет </summary>
        public int Score { get; set; }
    }
}
