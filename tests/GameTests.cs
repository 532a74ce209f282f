/*
 * Checks Game's betting rule against random dice. Each test places bets through PlayAndCheck,
 * which reads the dice, sum, score and maximum that Game exposes, recomputes the expected outcome
 * with RuleCode and asserts it. Tests then repeat fresh games until the wanted outcomes have all
 * appeared.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace DiceGame.Tests
{
    /// <summary>
    /// Проверки правил игры: кубики случайны, поэтому каждый бросок сверяется с правилом для выпавшей суммы
    /// </summary>
    public class GameTests
    {
        /// <summary> Код результата по правилу игры, без окончания игры при нуле очков </summary>
        private static int RuleCode(int sum, int roll)
        {
            if (sum == roll)
            {
                return 1;
            }
            // A bet on 7 can never reach this branch, because 7 is neither below nor above 7. Bet
            // 5 with roll 3 gives 2; bet 5 with roll 9 gives 0.
            if ((sum < 7 && roll < 7) || (sum > 7 && roll > 7))
            {
                return 2;
            }
            return 0;
        }

        /// <summary> Делает ставку и сверяет кубики, код, счет и максимум с правилом; возвращает код </summary>
        private static int PlayAndCheck(Game game, int sum, int bet)
        {
            int scoreBefore = game.score;
            int maxBefore = game.maxscore;
            int code = game.RollDice(sum, bet);
            Assert.InRange(game.rescube1, 1, 6);
            Assert.InRange(game.rescube2, 1, 6);
            Assert.Equal(game.rescube1 + game.rescube2, game.ResRoll);
            int expected = RuleCode(sum, game.ResRoll);
            // Example with bet 10: exact hit +40, same side +10, miss −10.
            int change = expected == 1 ? bet * 4 : expected == 2 ? bet : -bet;
            // A result of zero or less ends the game. For example, score 5, bet 5 and a miss gives
            // 0, so the code must be 99 and the score resets to 0.
            if (scoreBefore + change <= 0)
            {
                Assert.Equal(99, code);
                Assert.Equal(0, game.score);
            }
            else
            {
                Assert.Equal(expected, code);
                Assert.Equal(scoreBefore + change, game.score);
            }
            // The maximum only grows, and it includes the new score.
            Assert.Equal(Math.Max(maxBefore, game.score), game.maxscore);
            return code;
        }

        [Fact]
        public void Bet_FollowsRuleForRolledDice()
        {
            PlayAndCheck(new Game(), 6, 10);
        }

        [Fact]
        public void BetOnSeven_HitPaysFourTimesAndMissTakesBet()
        {
            var codes = new HashSet<int>();
            // Stops early once both codes appear, so the test depends on chance within 80 tries.
            for (int i = 0; i < 80 && codes.Count < 2; i++)
            {
                codes.Add(PlayAndCheck(new Game(), 7, 10));
            }
            Assert.Equal(new HashSet<int> { 0, 1 }, codes);
        }

        [Fact]
        public void SideBets_WinBelowAndAboveSevenRaiseMaximum()
        {
            var outcomes = new HashSet<string>();
            for (int i = 0; i < 80 && outcomes.Count < 3; i++)
            {
                int sum = i % 2 == 0 ? 2 : 12;
                int code = PlayAndCheck(new Game(), sum, 10);
                // Exact hits on 2 or 12 are ignored; only side wins and misses are collected.
                if (code != 1)
                {
                    outcomes.Add(code == 2 ? "win" + sum : "miss");
                }
            }
            Assert.Contains("win2", outcomes);
            Assert.Contains("win12", outcomes);
            Assert.Contains("miss", outcomes);
        }

        [Fact]
        public void LossOfLastPoints_EndsGameAtZero()
        {
            bool ended = false;
            for (int i = 0; i < 20 && !ended; i++)
            {
                var game = new Game();
                // With score equal to the bet on 7, any miss ends the game, while a hit gives 25.
                game.score = 5;
                ended = PlayAndCheck(game, 7, 5) == 99;
            }
            Assert.True(ended);
        }

        [Fact]
        public void CubeRoll_GivesEveryFaceFromOneToSix()
        {
            var cube = new Game.Cube();
            var faces = new HashSet<int>();
            // Rolls until all six faces appear, checking each face's range.
            for (int i = 0; i < 150 && faces.Count < 6; i++)
            {
                int face = cube.Roll();
                Assert.InRange(face, 1, 6);
                faces.Add(face);
            }
            Assert.Equal(6, faces.Count);
        }
    }
}
