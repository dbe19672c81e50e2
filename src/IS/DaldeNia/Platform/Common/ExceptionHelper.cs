/*
 * Flattens an exception chain into one line of text by recursion.
 */
using System;

namespace IS.DaldeNia.Platform.Common
{
    public static class ExceptionHelper
    {
        /// <summary>Сообщение исключения вместе с сообщениями вложенных.</summary>
        public static string GetFullMessage(this Exception ex)
        {
            // The outermost message comes first, each joined to the next by one space.
            return ex.InnerException == null ? ex.Message : ex.Message + " " + GetFullMessage(ex.InnerException);
        }
    }
}
