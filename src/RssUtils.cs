using System;
using System.Text.RegularExpressions;

namespace Rss.Shared
{
  /// <summary>
  /// Useful handlers for ISO 8601 date strings
  /// </summary>
  public class RssUtils
  {

    /// <summary>
    /// Method where you pass in a string date that is formatted as ISO 8601 but in a 
    /// LOCAL date and approximate time representation, i.e. the local time and 
    /// no 'Z'.  The method returns false if anything else
    /// about the string is not ISO 8601, or it 
    /// has a 'Z', which makes it a different format.  You can also use this method
    /// as a "test" to determine when to invoke the cooresponding parsing method.
    /// <xsd:dateTime pattern="\d\d\d\d-\d\d-\d\dT\d\d:\d\d(:\d\d(\.\d*)?)?">
    /// </summary>
    /// <param name="theDate">Date as a string passed in ISO 8601 and local </param>
    public static bool IsIso8601DateLocal(string theDate)
    {
      if (IsIso8601Date(theDate) )
      {
        // Any 'Z' anywhere makes the date non-local. A numeric offset such as "+02:00" still
        // counts as local here.
        if (theDate.IndexOf('Z') != -1)
          return false;
        else
          return true;
      }
      else
        return false;
    }
    
    /// <summary>
    /// Method where you pass in a string date that is formatted as ISO 8601, 
    /// optionally with a Time Designator 'Z' for Zulu time or time zone information.
    /// The method returns false if the string is not ISO 8601.
    /// <xsd:dateTime pattern="\d\d\d\d-\d\d-\d\dT\d\d:\d\d(:\d\d(\.\d*)?)?">
    /// </summary>
    /// <param name="theDate">Date as a string passed in ISO 8601</param>
    public static bool IsIso8601Date(string theDate)
    {
      // The pattern is anchored at both ends, so the whole string must match. Each part after the
      // year is optional, and a 'Z' or a "+hh:mm"/"-hh:mm" suffix is allowed only after a time.
      string pattern = "^\\d\\d\\d\\d(-\\d\\d(-\\d\\d(T\\d\\d:\\d\\d(:\\d\\d(\\.\\d*)?)?(Z|([+-]\\d\\d:\\d\\d))?)?)?)?$";

      // IgnoreCase lets a lower-case 't' or 'z' count as the time designator.
      Regex rgx = new Regex(pattern, RegexOptions.IgnoreCase);

      if (rgx.IsMatch(theDate))
        return true;
      else
        return false;
    }
    
    /// <summary>
    /// Method where you pass in a string date that is formatted as ISO 8601 and with time 
    /// zone information.  This method returns false if the date is not ISO 8601 
    /// or if it does not have time zone information.
    /// <xsd:dateTime pattern="\d\d\d\d-\d\d-\d\dT\d\d:\d\d(:\d\d(\.\d*)?)?">
    /// </summary>
    /// <param name="theDate">Date as a string passed in ISO 8601 and time zone</param>
    public static bool IsIso8601DateTZ(string theDate)
    {
      if (IsIso8601Date(theDate))
      {
        // Unanchored 'Z' alternative: a 'Z' anywhere matches; only the offset branch must sit at
        // the end.
        string pattern = "Z|([+-]\\d\\d:\\d\\d)$";

        Regex rgx = new Regex(pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);

        if (rgx.IsMatch(theDate))
          return true;
        else
        {
          // Covers a 'Z' that the regex branch did not match, so any 'Z' in a valid ISO 8601
          // string counts as zoned.
          if (theDate.IndexOf('Z') != -1)
            return true;
        }

      }

      return false;
    }

    /// <summary>
    /// Method that returns true when the passed in string date is not an ISO 8601
    /// date with time zone information or a Time Designator 'Z'.
    /// <xsd:dateTime pattern="\d\d\d\d-\d\d-\d\dT\d\d:\d\d(:\d\d(\.\d*)?)?">
    /// </summary>
    /// <param name="theDate">Date as a string passed in ISO 8601 and with approximate
    /// local time representation</param>
    public static bool IsIso8601DateLocalNoTZ(string theDate)
    {
      // True for every string that is not ISO 8601 with a zone, including strings that are not ISO
      // 8601 at all.
      return !IsIso8601DateTZ(theDate);
    }
  } // class RssUtils
}
