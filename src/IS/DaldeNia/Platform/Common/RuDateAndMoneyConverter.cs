/*
 * Spells a ruble amount in Russian words. The amount is rounded to whole kopecks. Rubles are
 * spelled in three-digit groups from the largest scale down, while kopecks stay as two digits.
 * Plural picks each noun's form from the last one or two digits.
 */
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.Platform.Common
{
    /// <summary>Суммы прописью по-русски.</summary>
    public static class RuDateAndMoneyConverter
    {
        private static readonly string[] Hundreds = { "", "сто", "двести", "триста", "четыреста", "пятьсот", "шестьсот", "семьсот", "восемьсот", "девятьсот" };
        private static readonly string[] Tens = { "", "", "двадцать", "тридцать", "сорок", "пятьдесят", "шестьдесят", "семьдесят", "восемьдесят", "девяносто" };
        private static readonly string[] Teens = { "десять", "одиннадцать", "двенадцать", "тринадцать", "четырнадцать", "пятнадцать", "шестнадцать", "семнадцать", "восемнадцать", "девятнадцать" };
        private static readonly string[] Units = { "", "один", "два", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять" };
        private static readonly string[][] Scales =
        {
            new[] { "", "", "" },
            new[] { "тысяча", "тысячи", "тысяч" },
            new[] { "миллион", "миллиона", "миллионов" },
            new[] { "миллиард", "миллиарда", "миллиардов" },
            new[] { "триллион", "триллиона", "триллионов" }
        };

        /// <summary>Сумма в рублях прописью: 1500.5 - "Одна тысяча пятьсот рублей 50 копеек".</summary>
        public static string CurrencyToTxt(double amount)
        {
            // The sign is dropped here and restored later as a prefix; for example, 1500.5 becomes
            // 150050 kopecks, which is 1500 rubles and 50 kopecks.
            var kopecks = (long)Math.Round(Math.Abs(amount) * 100, MidpointRounding.AwayFromZero);
            var rubles = kopecks / 100;
            var cents = kopecks % 100;
            var text = NumberToTxt(rubles) + " " + Plural(rubles, "рубль", "рубля", "рублей") + " "
                + cents.ToString("00") + " " + Plural(cents, "копейка", "копейки", "копеек");
            // A negative amount gets the "Минус" prefix and keeps its lowercase number text;
            // otherwise only the first letter is capitalized.
            return (amount < 0 ? "Минус " + text : char.ToUpper(text[0]) + text.Substring(1));
        }

        /// <summary>Целое число прописью (мужской род единиц).</summary>
        private static string NumberToTxt(long number)
        {
            if (number == 0)
            {
                return "ноль";
            }
            var words = new List<string>();
            for (int scale = Scales.Length - 1; scale >= 0; scale--)
            {
                // Takes the three-digit group for this scale; for 1234567 it is 1 at scale 2, 234
                // at scale 1 and 567 at scale 0.
                var triad = (int)(number / (long)Math.Pow(1000, scale) % 1000);
                // An empty group adds no words, so 1000005 gives "один миллион пять" with no
                // "тысяч".
                if (triad == 0)
                {
                    continue;
                }
                words.Add(Hundreds[triad / 100]);
                var lastTwo = triad % 100;
                // The numbers 10 to 19 are a single word with no separate units word.
                if (lastTwo >= 10 && lastTwo < 20)
                {
                    words.Add(Teens[lastTwo - 10]);
                }
                else
                {
                    words.Add(Tens[lastTwo / 10]);
                    // Thousands are feminine: одна тысяча, две тысячи.
                    words.Add(scale == 1 && lastTwo % 10 == 1 ? "одна" : scale == 1 && lastTwo % 10 == 2 ? "две" : Units[lastTwo % 10]);
                }
                // The form follows the whole group, as in 21 тысяча or 212 тысяч; at scale 0 all
                // forms are empty.
                words.Add(Plural(triad, Scales[scale][0], Scales[scale][1], Scales[scale][2]));
            }
            // Drops the empty slots left by zero hundreds, tens or units before joining.
            return string.Join(" ", words.FindAll(x => x.Length > 0));
        }

        /// <summary>Форма слова при числе: 1 рубль, 2 рубля, 5 рублей.</summary>
        private static string Plural(long number, string one, string few, string many)
        {
            // Endings 11 to 14 take the many-form even though they end in 1 to 4, as in 112
            // рублей.
            var lastTwo = number % 100;
            var last = number % 10;
            if (lastTwo >= 11 && lastTwo <= 14)
            {
                return many;
            }
            return last == 1 ? one : last >= 2 && last <= 4 ? few : many;
        }
    }
}
