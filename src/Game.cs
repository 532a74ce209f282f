using System;
using System.Threading;

namespace DiceGame
{
    /// <summary>
    /// Класс основной игры
    /// </summary>
    /// <remarks>
    /// Сам класс игры и класс кубика для алгоритма игры. 
    /// Кубик это вложенный класс, который инициализируется в начале игры и выкидывает случайное число от 1 до 6
    /// Игра: Игровая сессия, отдельная игра со своими кубиками, обнуляемым счетом и записывающемся результатом, которое потом попадет в рекорды
    /// достигнув критической отметки в 0 очков игра заканчивает свою игровую сессию, записывая текущий сетапмп результат в виде рекорда
    /// Так же игра может остановиться в звследствии закрытия окна, принудстельносо завершения игры со всеми отсутствующими результатами.
    /// </remarks>
    public class Game
    {
        /// <summary> время начала игры </summary>
        public DateTime timestart;

        /// <summary> время конца игры </summary>
        public DateTime timeend;
        /// <summary> Итоговый результат счета(он же остаточный баланс) </summary>
        public int score;

        /// <summary> Максимальный результат счета </summary>
        public int maxscore;

        /// <summary> Объект игры - первый кубик </summary>
        public Cube cube1;

        /// <summary> Объект игры - второй кубик</summary>
        public Cube cube2;

        /// <summary> Счет выкинутых значений двух кубиков</summary>
        public int ResRoll;

        /// <summary> счетчик ставок</summary>
        public int BetCounter;

        /// <summary> выкинутое число на первом кубике</summary>
        public int rescube1;

        /// <summary> выкинутое число на втором кубике </summary>
        public int rescube2;

        /// <summary> Конструктор игры - создание пары кубиков, инициализация счета, макс очков, начало времени и обнуление счетчика ставок.
        /// </summary>
        public Game()
        {
            // Starts at 1 and increments before every roll, so after n bets the counter holds n+1.
            BetCounter = 1;
            cube1 = new Cube();
            cube2 = new Cube();
            timestart = DateTime.Now.ToLocalTime();
            // The balance and the maximum both start at 100, so maxscore is never below the
            // opening balance.
            score = 100;
            maxscore = 100;
        }

        /// <summary> Метод проверки ставки и домножения/обнуления счета.
        /// </summary>
        /// <returns> Возвращает одно из кодовых значений: 
        /// 99 - поражение, 
        /// 2 - ставка угодана ровно наполовину, 
        /// 1 - ставка угадана полностью, выигрыш в 4 ставки, 
        /// 0 - ставка не угадана, продолжать игру 
        /// </returns>
        public int RollDice(int sum, int betSize)
        {
            BetCounter++;
            // Each Roll sleeps 100 ms, so one bet blocks the calling thread for at least 200 ms.
            rescube1 = cube1.Roll();         //выкинули значения первого кубика
            rescube2 = cube2.Roll();        //выкинули значения второго кубика
            ResRoll = rescube1 + rescube2;
            // The exact hit is checked first, so a correct guess of 4 pays four times the bet
            // rather than one.
            if (sum == ResRoll)     //результат выпал полностью точно
            {
                score = score + (betSize * 4);   //400% от ставки
                if (score>maxscore)    //проверяем текущий счет,  если выше максимального, то записываем его как максимальный.
                {
                    maxscore = score; 
                }
                return 1;               //угаданно
            }
            else  //результат не точно, но он может быть в качестве ставки, за которую идет выигрыш пополам
            {
                //точка 7 жирная черта разделяет ставки. 
                if ((sum < 7) && (ResRoll<7)) //угадал вхождение в сегмент до 7 - логика малых ставок
                {
                    score = score + betSize;
                    maxscore = Math.Max(maxscore, score);
                    return 2;
                }
                if ((sum>7)&&(ResRoll>7)) //угадал вхождение в сегмент после 7 - логика больших ставок
                {
                    score = score + betSize;
                    maxscore = Math.Max(maxscore, score);
                    return 2;
                } 
               //не угадал вообще стандартная логика
                score = score - betSize;
                // Only a lost bet lowers the balance. Balance 20 with bet 30 gives -10, which is
                // clamped to 0 and returns 99.
                if (score <= 0)
                {
                    score = 0;
                    return 99; //проигрыш
                }
                else
                {
                    return 0; //продолжаем игру
                }
            }  
        }
        /// <summary> Класс Кубика</summary>
        public class Cube
        {
            /// <summary> результат последнего броска кубика</summary>
            private int rollResult;

            /// <summary> конструктор класса. Инициализация исходных данных кубиков
            /// </summary>
            public Cube()
            {
                rollResult = 0;
            }
            /// <summary> основной метод обработки выкидывания кубика(случайного значения)
            /// </summary>
            /// <returns> Возвращает значение выпавщего результата, число от 1 до 6
            /// </returns>
            public int Roll()
            {
                //поток спит 100 миллисекунд, чтобы текущее время для инициализации генератора сменилось
                Thread.Sleep(100);                 
                // The cast keeps the low 32 bits of Ticks, and the result may be negative.
                Random rnd = new Random((int)(DateTime.Now.Ticks)); //инициализация генератора по номеру Ticks
                // Next returns 100..699, and integer division maps this to 1..6, each face covering
                // 100 values. For example, 100 becomes 1 and 699 becomes 6.
                this.rollResult = rnd.Next(100, 700)/100; //получаем случайное число и делим нацело, отбрасывая дробную часть


                return this.rollResult;
            }


        }
    }
}
