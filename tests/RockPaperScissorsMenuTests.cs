using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class RockPaperScissorsMenuTests
{
    // In computer mode "4" is a wrong pick (rock), the Enter after a round and, after the series,
    // the menu's exit, so enough of them always end the program.
    static readonly string Fours = string.Concat(Enumerable.Repeat("4\n", 300));

    // Runs the built game as its users do, with the input on its standard input; under `script`
    // it gets a pseudo-terminal, which Console.ReadKey needs. Fails unless it exits with 0 in 30 s.
    static string Run(string input, bool terminal = false)
    {
        string dll = Path.Combine(AppContext.BaseDirectory, "RockPaperScissorsMenu.dll");
        var start = terminal
            ? new ProcessStartInfo("script", new[] { "-qec", $"dotnet \"{dll}\"", "/dev/null" })
            : new ProcessStartInfo("dotnet", new[] { dll });
        start.RedirectStandardInput = start.RedirectStandardOutput = true;
        start.StandardOutputEncoding = Encoding.UTF8;
        using var process = Process.Start(start);
        var output = process.StandardOutput.ReadToEndAsync();
        process.StandardInput.Write(input);
        process.StandardInput.Close();
        if (!process.WaitForExit(30000))
        {
            process.Kill(true);
            Assert.Fail("The game did not exit:\n" + output.Result);
        }
        Assert.Equal(0, process.ExitCode);
        return Regex.Replace(output.Result, @"\x1b\[[0-9;?]*[A-Za-z]|\r", "");
    }

    [Fact]
    public void MenuRejectsWrongChoiceWaitsForEnterAndExits()
    {
        // The "3" is the Enter that the wrong choice waits for, so the info is never shown.
        string output = Run("x\n3\n4\n");
        Assert.Contains("Неверный выбор. Нажмите Enter, чтобы продолжить...", output);
        Assert.DoesNotContain("Правила игры:", output);
        Assert.EndsWith("Закрываюсь... И пока! 👋\n", output);
    }

    [Fact]
    public void FriendModePlaysHiddenKeysToTheSetWins()
    {
        // All nine pairs: eight rounds that player 2 wins 3–2 (a stray 9 in the first), then a
        // series of paper against rock.
        string output = Run("1\n1\n\n191\n12\n21\n22\n23\n32\n33\n13\n\n1\n1\n\n31\n31\n31\n\n4\n", terminal: true);
        string draw = "Ничья!", one = "Игрок 1 выиграл!", two = "Игрок 2 выиграл!";
        Assert.Equal(new[] { draw, one, two, draw, one, two, draw, two, one, one, one },
            Regex.Matches(output, "Результат: (.*)").Select(m => m.Groups[1].Value));
        Assert.Equal(22, Regex.Matches(output, @"Ваш выбор: \*\n").Count);
        Assert.Contains(" Игрок 2 победил в серии!\nФинальный счёт: 2 — 3", output);
        Assert.Contains(" Игрок 1 победил в серии!\nФинальный счёт: 3 — 0", output);
    }

    [Fact]
    public void ComputerModeTakesWrongPickAsRockAndScoresEachRound()
    {
        string output = Run("1\n2\n\n" + Fours);
        Assert.Contains("Неверный ввод! Будем считать, что вы выбрали камень.", output);
        var expected = new Dictionary<string, string>
        {
            ["камень"] = "Ничья!", ["ножницы"] = "Игрок 1 выиграл!", ["бумага"] = "Компьютер выиграл!",
        };
        var rounds = Regex.Matches(output, "Игрок 1 выбрал: (.*)\nКомпьютер выбрал: (.*)\n\nРезультат: (.*)");
        Assert.Equal(Regex.Matches(output, "Результат:").Count, rounds.Count);
        foreach (Match round in rounds)
        {
            Assert.Equal("камень", round.Groups[1].Value);
            Assert.Equal(expected[round.Groups[2].Value], round.Groups[3].Value);
        }
        int won = rounds.Count(r => r.Groups[3].Value == "Игрок 1 выиграл!");
        int lost = rounds.Count(r => r.Groups[3].Value == "Компьютер выиграл!");
        Assert.Equal(3, Math.Max(won, lost));
        Assert.Contains((won == 3 ? " Игрок 1" : " Компьютер") + $" победил в серии!\nФинальный счёт: {won} — {lost}", output);
    }

    [Fact]
    public void WrongModeReturnsToMenu()
    {
        string output = Run("1\n3\n\n4\n");
        Assert.Contains("Неверный выбор режима!", output);
        Assert.DoesNotContain("Игра: Камень, Ножницы, Бумага", output);
    }

    [Fact]
    public void SettingsKeepOldValueOnBadInputAndNextSeriesUsesNewOne()
    {
        string output = Run("2\n0\n\n2\n11\n\n2\nab\n\n2\n1\n\n1\n2\n\n" + Fours);
        Assert.Equal(3, Regex.Matches(output, "Неверное значение. Оставлено прежнее.").Count);
        Assert.Equal(4, Regex.Matches(output, "Текущее количество побед для победы: 3").Count);
        Assert.Contains("Установлено: 1 побед для победы.", output);
        Assert.Contains("Побеждает тот, кто первым наберёт 1 побед(ы/у).", output);
        Assert.Matches("Финальный счёт: (1 — 0|0 — 1)", output);
    }

    [Fact]
    public void InfoShowsRulesAndVersion()
    {
        string output = Run("3\n\n4\n");
        Assert.Contains(" • Камень побеждает ножницы\n • Ножницы побеждают бумагу\n • Бумага побеждает камень\n", output);
        Assert.Contains("Версия: 1.1", output);
    }
}
