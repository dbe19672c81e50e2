using System;
using System.Threading;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>Base of the stored entities: a row of the table named as the class, keyed by Id.</summary>
    public class DomainObject
    {
        private static long _lastNumber;

        public long Id { get; set; }

        /// <summary>
        /// Новый номер документа: код региона (2 цифры), инспекции (3), рабочего места (1), вид
        /// документа (1) и возрастающий порядковый номер (по времени, 10 цифр; в одну секунду -
        /// следующий за последним выданным).
        /// </summary>
        public static long GetNumber(int regionCode, int? inspectorateCode, int? workplaceCode, int kind)
        {
            long prefix = ((regionCode % 100) * 1000L + (inspectorateCode ?? 0) % 1000) * 100L
                + ((workplaceCode ?? 0) % 10) * 10L + kind % 10;
            long sequence = (long)(DateTime.Now - new DateTime(2020, 1, 1)).TotalSeconds % 10000000000L;
            long number = prefix * 10000000000L + sequence;
            long last;
            do
            {
                last = Interlocked.Read(ref _lastNumber);
                if (number <= last && last / 10000000000L == prefix)
                {
                    number = last + 1;
                }
            }
            while (Interlocked.CompareExchange(ref _lastNumber, number, last) != last);
            return number;
        }
    }
}
