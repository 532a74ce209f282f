/*
 * Runs a dice-betting game in a WPF window, with two 3D dice loaded through HelixToolkit and a
 * score table kept through an Entity Framework context. A menu command starts a game: it reads the
 * best stored score and creates a Game object. Each roll click checks the bet, lets Game settle
 * it, animates both dice to the rolled faces, then logs the outcome and updates the score and
 * record labels. Every log line goes both to the on-screen text box and to a text file. When a
 * game is lost or the window is closed mid-game, the player may save the game's maximum score as a
 * record.
 */
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;

namespace DiceGame
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Best score to beat. NewGame sets it from the stored records, and it is raised during
        /// play whenever the current score goes above it.
        /// </summary>
        private int ScoreMax;
        private Model3DGroup Dices;
        private Model3D DiceOne;
        private Model3D DiceTwo;
        /// <summary>
        /// Null before the first NewGame and after a lost game. Button_Click reads it without a
        /// check, so rolls rely on NewGame having run; Window_Closing takes null to mean no game is
        /// in progress.
        /// </summary>
        private Game gameObj;
        private ApplicationContext db;

        public MainWindow()
        {
            InitializeComponent();
            db = new ApplicationContext();
            // Loads the stored records into the context's local cache when the window is created.
            db.ScoreRecords.Load();
        }

        /// <summary>
        /// Validates the bet, asks Game to settle it and starts the dice animation. The result is
        /// logged only after a one-second pause, so the log catches up when the dice land.
        /// </summary>
        private async void Button_Click(object sender, RoutedEventArgs e)
        {
            // An empty bet box shows a warning and is refilled with 1 instead of rolling.
            if (BetTextBox.Text == "")
            {
                MessageBox.Show("Сделайте ставку!");
                BetTextBox.Text = "1";
                return;
            }
            // A bet must be a number that fits an int and may not exceed the current score. On
            // failure the field is reset to the score shown on screen.
            if (!int.TryParse(BetTextBox.Text, out int bet) || bet > gameObj.score)
            {
                MessageBox.Show("Ставка не может быть больше текущего счета!");
                BetTextBox.Text = ScoreLabel.Content.ToString();
                return;
            }

            // BetCounter is read before RollDice runs.
            AddLogRecord("");
            AddLogRecord("Ход №" + gameObj.BetCounter);
            AddLogRecord("Вы поставили " + BetTextBox.Text + " очков на число " + num1.Content.ToString());

            // num1 holds the number picked on the slider, parsed back to int. Judged by the
            // messages logged for them, the handled return codes are 2 for a won bet, 1 for a
            // guessed number, 0 for a lost bet and 99 for losing the last points.
            int res = gameObj.RollDice(int.Parse(num1.Content.ToString()), bet);
            DropDicesAnimation(gameObj.rescube1, gameObj.rescube2);

            // The button stays disabled for 1000 ms, which matches the animations: the jump takes
            // 500 ms up and 500 ms back, and the rotations use the default one-second duration.
            rollButton.IsEnabled = false;
            await Task.Delay(1000);
            rollButton.IsEnabled = true;

            AddLogRecord("Выпадает число " + gameObj.ResRoll.ToString());

            if (res == 2)
            {
                AddLogRecord("Вы выиграли ставку!");
            }
            if (res == 1)
            {
                // The prize is computed here only for the message, e.g. a bet of 10 shows 40; the
                // score itself comes from gameObj.score.
                int prize = bet * 4;
                AddLogRecord("Вы угадали число и получаете " + prize.ToString() + " очков!");
            }
            if (res == 0)
            {
                AddLogRecord("Вы поставили на неудачное число и проигрываете ставку.");
            }
            if (res == 99)
            {
                rollButton.IsEnabled = false;
                MessageBox.Show("Вы проиграли! Игра окончена!");
                AddLogRecord("Вы поставили на неудачное число и проигрываете последнюю ставку. Игра окончена.");
                // Must run before gameObj is cleared, because it reads gameObj.maxscore. The
                // return skips the score and record updates below, leaving the label at 0 and the
                // roll button disabled until a new game.
                MaxScoreControl();
                gameObj = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                ScoreLabel.Content = "0";
                return;
            }

            ScoreLabel.Content = gameObj.score;
            AddLogRecord("Текущий баланс: " + gameObj.score.ToString());

            // Raising ScoreMax here means later rolls in the same game show a new record only when
            // they beat this value.
            if (gameObj.score > ScoreMax)
            {
                reccapt.Visibility = Visibility.Visible;
                RecordLabel.Visibility = Visibility.Visible;
                RecordLabel.Content = gameObj.score;
                ScoreMax = gameObj.score;
            }
        }

        /// <summary>
        /// Turns each die two full turns (720°) about all three axes, plus an extra angle chosen
        /// from its face value, while both dice jump up and back along Z. Example: res1 = 3 sends X
        /// to 810 and Y and Z to 720. res1 = 2, or any value outside 1–6, leaves every extra angle
        /// at 0.
        /// </summary>
        private void DropDicesAnimation(int res1, int res2)
        {
            DoubleAnimation xAnimationDice1 = new DoubleAnimation();
            DoubleAnimation yAnimationDice1 = new DoubleAnimation();
            DoubleAnimation zAnimationDice1 = new DoubleAnimation();
            DoubleAnimation xAnimationDice2 = new DoubleAnimation();
            DoubleAnimation yAnimationDice2 = new DoubleAnimation();
            DoubleAnimation zAnimationDice2 = new DoubleAnimation();
            DoubleAnimation jumpAnimation = new DoubleAnimation();

            jumpAnimation.From = 0;
            jumpAnimation.To = 3;
            jumpAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(500));
            jumpAnimation.AutoReverse = true;
            // Compose keeps any jump still running from an earlier roll and layers this one on it
            // instead of cutting it off.
            myTranslateTransformDice1.BeginAnimation(TranslateTransform3D.OffsetZProperty, jumpAnimation, HandoffBehavior.Compose);
            myTranslateTransformDice2.BeginAnimation(TranslateTransform3D.OffsetZProperty, jumpAnimation, HandoffBehavior.Compose);

            int xAngle1 = 0;
            int yAngle1 = 0;
            int zAngle1 = 0;
            int xAngle2 = 0;
            int yAngle2 = 0;
            int zAngle2 = 0;

            switch (res1)
            {
                case 1:
                    yAngle1 = -90;
                    break;
                case 3:
                    xAngle1 = 90;
                    break;
                case 4:
                    xAngle1 = 270;
                    break;
                case 5:
                    xAngle1 = 180;
                    break;
                case 6:
                    yAngle1 = 90;
                    break;
            }

            // The second die takes the same X/Y offsets as the first plus 180 on Z for every face
            // from 1 to 6, so only values outside that range end at 720 on all axes.
            switch (res2)
            {
                case 1:
                    yAngle2 = -90;
                    zAngle2 = 180;
                    break;
                case 2:
                    zAngle2 = 180;
                    break;
                case 3:
                    xAngle2 = 90;
                    zAngle2 = 180;
                    break;
                case 4:
                    xAngle2 = 270;
                    zAngle2 = 180;
                    break;
                case 5:
                    xAngle2 = 180;
                    zAngle2 = 180;
                    break;
                case 6:
                    yAngle2 = 90;
                    zAngle2 = 180;
                    break;
            }

            xAnimationDice1.From = 0;
            xAnimationDice1.To = 720 + xAngle1;
            yAnimationDice1.From = 0;
            yAnimationDice1.To = 720 + yAngle1;
            zAnimationDice1.From = 0;
            zAnimationDice1.To = 720 + zAngle1;
            xAnimationDice2.From = 0;
            xAnimationDice2.To = 720 + xAngle2;
            yAnimationDice2.From = 0;
            yAnimationDice2.To = 720 + yAngle2;
            zAnimationDice2.From = 0;
            zAnimationDice2.To = 720 + zAngle2;

            // SnapshotAndReplace restarts each angle from 0 and drops the previous animation on
            // that rotation, including the startup spin.
            myYRotationDice1.BeginAnimation(AxisAngleRotation3D.AngleProperty, yAnimationDice1, HandoffBehavior.SnapshotAndReplace);
            myXRotationDice1.BeginAnimation(AxisAngleRotation3D.AngleProperty, xAnimationDice1, HandoffBehavior.SnapshotAndReplace);
            myZRotationDice1.BeginAnimation(AxisAngleRotation3D.AngleProperty, zAnimationDice1, HandoffBehavior.SnapshotAndReplace);
            myYRotationDice2.BeginAnimation(AxisAngleRotation3D.AngleProperty, yAnimationDice2, HandoffBehavior.SnapshotAndReplace);
            myXRotationDice2.BeginAnimation(AxisAngleRotation3D.AngleProperty, xAnimationDice2, HandoffBehavior.SnapshotAndReplace);
            myZRotationDice2.BeginAnimation(AxisAngleRotation3D.AngleProperty, zAnimationDice2, HandoffBehavior.SnapshotAndReplace);
        }

        /// <summary>
        /// Startup motion for the first die: four full turns (1440°) about Z while sliding from 0
        /// to 2 on X, both over 4 s. The animations hold their end values, so the die rests at X =
        /// 2.
        /// </summary>
        private void dice1ToPosition()
        {
            DoubleAnimation rotation = new DoubleAnimation();
            DoubleAnimation offset = new DoubleAnimation();
            rotation.From = 0;
            rotation.To = 1440;
            rotation.Duration = new Duration(TimeSpan.FromSeconds(4));
            offset.From = 0;
            offset.To = 2;
            offset.Duration = new Duration(TimeSpan.FromSeconds(4));
            myZRotationDice1.BeginAnimation(AxisAngleRotation3D.AngleProperty, rotation);
            myTranslateTransformDice1.BeginAnimation(TranslateTransform3D.OffsetXProperty, offset);
        }

        /// <summary>
        /// Mirrors dice1ToPosition for the second die: four turns about X over 4 s, but the slide
        /// to X = -2 finishes in 2 s. This places the two dice on opposite sides.
        /// </summary>
        private void dice2ToPosition()
        {
            DoubleAnimation rotation = new DoubleAnimation();
            DoubleAnimation offset = new DoubleAnimation();
            rotation.From = 0;
            rotation.To = 1440;
            rotation.Duration = new Duration(TimeSpan.FromSeconds(4));
            offset.From = 0;
            offset.To = -2;
            offset.Duration = new Duration(TimeSpan.FromSeconds(2));
            myXRotationDice2.BeginAnimation(AxisAngleRotation3D.AngleProperty, rotation);
            myTranslateTransformDice2.BeginAnimation(TranslateTransform3D.OffsetXProperty, offset);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ModelImporter importer = new ModelImporter();
            Dices = new Model3DGroup();
            // The same file is loaded twice so each viewport gets its own model instance. The
            // relative path is resolved against the working directory.
            DiceOne = importer.Load("Resources\\cube.obj", null, false);
            DiceTwo = importer.Load("Resources\\cube.obj", null, false);
            dice1.Content = DiceOne;
            dice2.Content = DiceTwo;
            dice1ToPosition();
            dice2ToPosition();
        }

        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            num1.Content = e.NewValue;
        }

        /// <summary>
        /// Accepts only text made of digits, since the pattern matches any run of non-digits. "12"
        /// passes, while "-3" and "1.5" fail; an empty string is replaced by "1" and so passes.
        /// </summary>
        private static bool IsTextAllowed(string text)
        {
            if (text == "")
            {
                text = "1";
            }
            Regex regex = new Regex("[^0-9]+");
            return !regex.IsMatch(text);
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled stops rejected characters from reaching the bet box.
            e.Handled = !IsTextAllowed(e.Text);
        }

        private void MenuRecords_Click(object sender, RoutedEventArgs e)
        {
            ShowTopScoreWindow();
        }

        private void ShowTopScoreWindow()
        {
            TopScoreWindow topScoreWindow = new TopScoreWindow();
            topScoreWindow.ShowDialog();
        }

        private void NewGame()
        {
            // Shows the starting balance and hides the record labels left from an earlier game.
            ScoreLabel.Content = "100";
            reccapt.Visibility = Visibility.Hidden;
            RecordLabel.Visibility = Visibility.Hidden;
            // The nullable cast makes Max return null on an empty table, which becomes 0. So on a
            // fresh database any score above 0 counts as a record.
            ScoreMax = db.ScoreRecords.Max(p => (int?)p.Score) ?? 0;
            gameObj = new Game();
            rollButton.IsEnabled = true;
        }

        private void MenuNewGame_Click(object sender, RoutedEventArgs e)
        {
            NewGame();
            AddLogRecord("");
            AddLogRecord("");
            AddLogRecord("============================================");
            AddLogRecord("++++++   Начало новой игры   +++++++++++++++");
            AddLogRecord("============================================");
        }

        /// <summary>
        /// Offers to save only when the game's maximum reaches ScoreMax; with &gt;= a tie also
        /// qualifies, and the short-circuit keeps the question from showing otherwise. A record is
        /// written only if the name dialog returns true, not on false or null.
        /// </summary>
        private void MaxScoreControl()
        {
            if (gameObj.maxscore >= ScoreMax &&
                MessageBox.Show("Поздравляем! Вы зафиксировали новый рекорд! Хотите сохранить результат?", "Подтверждение", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                InputNameDialog inputNameDialog = new InputNameDialog();
                if (inputNameDialog.ShowDialog() == true)
                {
                    ScoreRecord record = new ScoreRecord();
                    record.GamerName = inputNameDialog.ResponseText;
                    record.GameDate = DateTime.Now.ToLocalTime();
                    record.Score = gameObj.maxscore;
                    db.ScoreRecords.Add(record);
                    // SaveChanges writes the new row at once, so the next NewGame sees it in its
                    // Max query.
                    db.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Appends the line to the text box and to GameLog.txt. The file is opened in append mode
        /// and closed on every call, so it keeps entries across runs. An empty string gives a blank
        /// separator line. The focus, caret and scroll steps keep the newest line in view.
        /// </summary>
        private void AddLogRecord(string text)
        {
            LogTextBox.Text += text + "\r\n";
            using (StreamWriter writer = new StreamWriter("GameLog.txt", true))
            {
                writer.WriteLine(text);
            }
            LogTextBox.Focus();
            LogTextBox.CaretIndex = LogTextBox.Text.Length;
            LogTextBox.ScrollToEnd();
        }

        /// <summary>
        /// Closing asks for confirmation, and No cancels it. A running game (gameObj not null) gets
        /// the record-save offer before the application shuts down.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (MessageBox.Show("Вы действительно хотите покинуть игру?", "Подтверждение", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (gameObj != null)
                {
                    MaxScoreControl();
                }
                Application.Current.Shutdown();
                return;
            }
            e.Cancel = true;
        }

        private void MenuAbout_Click(object sender, RoutedEventArgs e)
        {
            about aboutWindow = new about();
            aboutWindow.ShowDialog();
        }

        private void MenuExit_Click(object sender, RoutedEventArgs e)
        {
            // Close goes through Window_Closing, so the menu exit asks the same confirmation.
            Close();
        }

        private void MenuLog_Click(object sender, RoutedEventArgs e)
        {
            LogWindow logWindow = new LogWindow();
            logWindow.ShowDialog();
        }

        private void MenuHelp_Click(object sender, RoutedEventArgs e)
        {
            helper helperWindow = new helper();
            helperWindow.ShowDialog();
        }
    }
}
