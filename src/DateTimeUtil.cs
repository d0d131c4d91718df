/*
 * Stores timestamps as the decimal string of DateTime.ToBinary and compares two such values as a
 * whole-day difference.
 */
using System;

public class DateTimeUtil
{
	public DateTimeUtil ()
	{
	}
	
	public static string CurrentDate ()
	{
		DateTime dateTime=DateTime.Now;
		return dateTime.ToBinary().ToString();
	}
	public static long ConvertFromStringToLong (string date)
	{
		return Convert.ToInt64(date);
	}
	public static int CompareDate (string date1, string date2)
	{
		long binaryTime1=Convert.ToInt64(date1);
		long binaryTime2=Convert.ToInt64(date2);
		
		DateTime dateTime1=DateTime.FromBinary(binaryTime1);
		DateTime dateTime2=DateTime.FromBinary(binaryTime2);
		
		// Days truncates and Abs ignores order. Example: two values 36 hours apart give 1,
		// whichever comes first.
		return Math.Abs(dateTime1.Subtract(dateTime2).Days);
	}
	
	public static int CompareDate (long date1, long date2)
	{
		DateTime dateTime1=DateTime.FromBinary(date1);
		DateTime dateTime2=DateTime.FromBinary(date2);
		return Math.Abs(dateTime1.Subtract(dateTime2).Days);
	}
}
