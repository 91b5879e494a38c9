/*
 * Parses day/month/year text with two-digit day and month into a DateTime, throwing
 * FormatException on any other shape.
 */
using System;
using System.Globalization;

namespace CeaseFireLibrary
{
    public static class GenericConversion
    {
        public static DateTime ConvertToDateTime(string date)
        {
            return DateTime.ParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
