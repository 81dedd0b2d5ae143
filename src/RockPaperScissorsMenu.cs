/*
 * A console rock-paper-scissors game driven by a text menu. Main loops forever, redrawing the menu
 * through ShowMenu and sending each choice to PlayGame, Settings or ShowInfo; only option 4 leaves
 * the loop. PlayGame runs one series against a second player or the computer, reading moves
 * through GetHiddenChoice or GetVisibleChoice and scoring each round by the text that
 * DetermineWinner returns. The static winsToVictory is shared state: Settings writes it, and
 * PlayGame reads it for the length of the next series.
 */
using System;

class RockPaperScissorsMenu
{
    /// <summary>
    /// Shared generator, used only for the computer's move in mode 2.
    /// </summary>
    static Random rand = new Random();
    /// <summary>
    /// Number of round wins that ends a series; starts at 3, and Settings keeps it within 1–10.
    /// </summary>
    static int winsToVictory = 3;

    static void Main()
    {
        // Every option except 4 returns here, so the menu is cleared and redrawn after each
        // action.
        while (true)
        {
            ShowMenu();
            string choice = Console.ReadLine();
            switch (choice)
            {
                case "1":
                    PlayGame();
                    break;
                case "2":
                    Settings();
                    break;
                case "3":
                    ShowInfo();
                    break;
                case "4":
                    Console.WriteLine("Закрываюсь... И пока! 👋");
                    return;
                // Any other input, including an empty line, lands here; waiting for Enter keeps
                // the message visible before ShowMenu clears the screen.
                default:
                    Console.WriteLine("Неверный выбор. Нажмите Enter, чтобы продолжить...");
                    Console.ReadLine();
                    break;
            }
        }
    }

    /// <summary>
    /// Only draws the screen; Main does the reading of the choice.
    /// </summary>
    static void ShowMenu()
    {
        Console.Clear();
        Console.WriteLine("\r\n" +
            "░██████╗████████╗░█████╗░███╗░░██╗███████╗\u2003\u2003██████╗░░█████╗░██████╗░███████╗██████╗░\r\n" +
            "██╔════╝╚══██╔══╝██╔══██╗████╗░██║██╔════╝\u2003\u2003██╔══██╗██╔══██╗██╔══██╗██╔════╝██╔══██╗\r\n" +
            "╚█████╗░░░░██║░░░██║░░██║██╔██╗██║█████╗░░\u2003\u2003██████╔╝███████║██████╔╝█████╗░░██████╔╝\r\n" +
            "░╚═══██╗░░░██║░░░██║░░██║██║╚████║██╔══╝░░\u2003\u2003██╔═══╝░██╔══██║██╔═══╝░██╔══╝░░██╔══██╗\r\n" +
            "██████╔╝░░░██║░░░╚█████╔╝██║░╚███║███████╗\u2003\u2003██║░░░░░██║░░██║██║░░░░░███████╗██║░░██║\r\n" +
            "╚═════╝░░░░╚═╝░░░░╚════╝░╚═╝░░╚══╝╚══════╝\u2003\u2003╚═╝░░░░░╚═╝░░╚═╝╚═╝░░░░░╚══════╝╚═╝░░╚═╝\r\n" +
            "\r\n" +
            "░██████╗░█████╗░██╗░██████╗░██████╗░█████╗░██████╗░░██████╗██╗\r\n" +
            "██╔════╝██╔══██╗██║██╔════╝██╔════╝██╔══██╗██╔══██╗██╔════╝██║\r\n" +
            "╚█████╗░██║░░╚═╝██║╚█████╗░╚█████╗░██║░░██║██████╔╝╚█████╗░██║\r\n" +
            "░╚═══██╗██║░░██╗██║░╚═══██╗░╚═══██╗██║░░██║██╔══██╗░╚═══██╗╚═╝\r\n" +
            "██████╔╝╚█████╔╝██║██████╔╝██████╔╝╚█████╔╝██║░░██║██████╔╝██╗\r\n" +
            "╚═════╝░░╚════╝░╚═╝╚═════╝░╚═════╝░░╚════╝░╚═╝░░╚═╝╚═════╝░╚═╝");

        Console.WriteLine("\r\n(Камень, ножницы, бумага!)");
        Console.WriteLine("[1] Начать играть");
        Console.WriteLine("[2] Настройки");
        Console.WriteLine("[3] Информация");
        Console.WriteLine("[4] Выйти");
    }

    static void PlayGame()
    {
        Console.Clear();
        Console.WriteLine(" Выберите режим игры:");
        Console.WriteLine(" [1] Игра с другом");
        Console.WriteLine(" [2] Игра с компьютером");
        Console.Write("\nВаш выбор: ");
        string mode = Console.ReadLine();

        // An unknown mode goes straight back to the menu without starting a series.
        if (mode != "1" && mode != "2")
        {
            Console.WriteLine("Неверный выбор режима!");
            Console.ReadLine();
            return;
        }

        Console.Clear();
        Console.WriteLine(" Игра: Камень, Ножницы, Бумага");
        Console.WriteLine($"Побеждает тот, кто первым наберёт {winsToVictory} побед(ы/у).");
        Console.WriteLine("Нажмите Enter, чтобы начать...");
        Console.ReadLine();

        int score1 = 0;
        int score2 = 0;
        // Moves are numbered 1 rock, 2 scissors, 3 paper, so a move n is shown as choices[n - 1];
        // DetermineWinner uses the same numbering.
        string[] choices = { "камень", "ножницы", "бумага" };

        // Draws add to neither score, so a series can last any number of rounds; it ends as soon
        // as either side reaches winsToVictory.
        while (score1 < winsToVictory && score2 < winsToVictory)
        {
            Console.Clear();
            Console.WriteLine($"Счёт: Игрок 1 {score1} — {score2} Игрок 2");

            Console.WriteLine("\nИгрок 1, выберите:");
            Console.WriteLine("1. Камень");
            Console.WriteLine("2. Ножницы");
            Console.WriteLine("3. Бумага");
            Console.Write("Ваш выбор: ");
            // With two people at one keyboard, player 1's key is hidden so player 2 cannot see it;
            // against the computer a typed line is enough.
            int first = (mode == "1") ? GetHiddenChoice() : GetVisibleChoice();

            int second;
            if (mode == "1")
            {
                Console.WriteLine("\nИгрок 2, выберите:");
                Console.WriteLine("1. Камень");
                Console.WriteLine("2. Ножницы");
                Console.WriteLine("3. Бумага");
                Console.Write("Ваш выбор: ");
                second = GetHiddenChoice();
            }
            else
            {
                // The upper bound of Next is exclusive, so this yields 1, 2 or 3.
                second = rand.Next(1, 4);
                Console.WriteLine("\nКомпьютер выбирает...");
            }

            Console.WriteLine($"\nИгрок 1 выбрал: {choices[first - 1]}");
            if (mode == "1")
                Console.WriteLine($"Игрок 2 выбрал: {choices[second - 1]}");
            else
                Console.WriteLine($"Компьютер выбрал: {choices[second - 1]}");

            string result = DetermineWinner(first, second, mode);
            Console.WriteLine("\nРезультат: " + result);

            // Scoring matches the text returned by DetermineWinner; "Ничья!" contains none of
            // these words, so a draw changes no score.
            if (result.Contains("Игрок 1"))
                score1++;
            else if (result.Contains("Игрок 2") || result.Contains("Компьютер"))
                score2++;

            Console.WriteLine("Нажмите Enter, чтобы продолжить...");
            Console.ReadLine();
        }

        Console.Clear();
        // The loop only ends once one score reaches the target, so checking score1 alone decides
        // which winner to print.
        if (score1 >= winsToVictory)
            Console.WriteLine(" Игрок 1 победил в серии!");
        else
            Console.WriteLine(mode == "1" ? " Игрок 2 победил в серии!" : " Компьютер победил в серии!");

        Console.WriteLine($"Финальный счёт: {score1} — {score2}");
        Console.WriteLine("Нажмите Enter, чтобы вернуться в меню...");
        Console.ReadLine();
    }

    /// <summary>
    /// ReadKey(true) does not echo the key; keys other than 1–3 are ignored and the loop waits for
    /// another. A single asterisk then confirms the choice, and the digit is returned as 1–3.
    /// </summary>
    static int GetHiddenChoice()
    {
        ConsoleKeyInfo key;
        do
        {
            key = Console.ReadKey(true);
        } while (key.KeyChar < '1' || key.KeyChar > '3');

        Console.Write("*");
        Console.WriteLine();
        return int.Parse(key.KeyChar.ToString());
    }

    /// <summary>
    /// Input that is not a number from 1 to 3 (empty, text, 0, 7) is not asked again but counted as
    /// rock, 1.
    /// </summary>
    static int GetVisibleChoice()
    {
        string input = Console.ReadLine();
        if (!int.TryParse(input, out int choice) || choice < 1 || choice > 3)
        {
            Console.WriteLine("Неверный ввод! Будем считать, что вы выбрали камень.");
            choice = 1;
        }
        return choice;
    }

    /// <summary>
    /// Equal moves draw. Otherwise the three listed pairs are the wins for the first move; for
    /// example, first = 3 (paper) and second = 1 (rock) matches the last pair and player 1 wins.
    /// Every other unequal pair is a win for the second side, and mode only chooses its label.
    /// </summary>
    static string DetermineWinner(int first, int second, string mode)
    {
        if (first == second) return "Ничья!";

        if ((first == 1 && second == 2) ||
            (first == 2 && second == 3) ||
            (first == 3 && second == 1))
        {
            return "Игрок 1 выиграл!";
        }
        else
        {
            return mode == "1" ? "Игрок 2 выиграл!" : "Компьютер выиграл!";
        }
    }

    /// <summary>
    /// Accepts only a whole number from 1 to 10; anything else leaves winsToVictory unchanged. A
    /// new value takes effect at the next PlayGame.
    /// </summary>
    static void Settings()
    {
        Console.Clear();
        Console.WriteLine(" Настройки");
        Console.WriteLine($"Текущее количество побед для победы: {winsToVictory}");
        Console.Write("Введите новое значение (1-10): ");
        string input = Console.ReadLine();
        if (int.TryParse(input, out int val) && val >= 1 && val <= 10)
        {
            winsToVictory = val;
            Console.WriteLine($" Установлено: {winsToVictory} побед для победы.");
        }
        else
        {
            Console.WriteLine(" Неверное значение. Оставлено прежнее.");
        }
        Console.WriteLine("Нажмите Enter, чтобы продолжить...");
        Console.ReadLine();
    }

    /// <summary>
    /// Prints fixed rules and details, then waits for Enter before Main redraws the menu.
    /// </summary>
    static void ShowInfo()
    {
        Console.Clear();
        Console.WriteLine(" Информация");
        Console.WriteLine("==================================");
        Console.WriteLine("Правила игры:");
        Console.WriteLine(" • Камень побеждает ножницы");
        Console.WriteLine(" • Ножницы побеждают бумагу");
        Console.WriteLine(" • Бумага побеждает камень");
        Console.WriteLine();
        Console.WriteLine("Разработчик: DevOne & DevTwo");
        Console.WriteLine("Версия: 1.1");
        Console.WriteLine("GitHub игры: https://git.example/studio/game/tree/main");
        Console.WriteLine("Поддержать этих бомжей: 0000 0000 0000 0000 (Т-Банк)");
        Console.WriteLine("==================================");
        Console.WriteLine("Нажмите Enter, чтобы вернуться в меню...");
        Console.ReadLine();
    }
}
