using System;


namespace Rss.Shared
{
  /// <summary>
  /// Computes publication dates for RSS items
  /// </summary>
  public class RssPubDate
  {

    /// <summary>
    /// Adjust the pubDate for the RSS item based on supplied date string
    /// </summary>
    /// <param name="pubDateElement">pubDate as read</param>
    /// <returns>modified pubDate as desired by RSS spec</returns>
    public static System.DateTime ComputeModifiedPubDate(string pubDateElement)
    {
      System.DateTime pubDate;
      string timeStampDateTime;
      string timeStampOffsetHours;

      try
      {
        timeStampDateTime = string.Empty;
        timeStampOffsetHours = string.Empty;

        char[] delims;

        delims = new char[2] { '+', '-' };
        bool processedOffsetHoursOK = true;

        if (RssUtils.IsIso8601DateLocal(pubDateElement))
        {
          // See if there is a  + or a - some where at the end

          try
          {
            int timeStart = pubDateElement.IndexOf('T');

            // Comparing against the 'T' position keeps the hyphens of the date part from being
            // taken as an offset sign. With no 'T', or no sign after it, the whole string is
            // parsed as is.
            if (timeStart == -1 || pubDateElement.LastIndexOfAny(delims) < timeStart)
            {
              timeStampDateTime = pubDateElement;
              processedOffsetHoursOK = false;
            }
            else
              timeStampDateTime = pubDateElement.Substring(0, pubDateElement.LastIndexOfAny(delims));

          }
          catch (ArgumentNullException)
          {
            timeStampDateTime = pubDateElement;
            processedOffsetHoursOK = false;
          }

          //Next we need to get the hours and minutes

          if (processedOffsetHoursOK)
          {
            // Example: "2004-05-06T10:20:30-05:00" gives "2004-05-06T10:20:30" for parsing and
            // "-05:00" here. A leading '+' is dropped below, and the offset is applied after the
            // parse.
            int startToken = pubDateElement.LastIndexOfAny(delims);
            int length = pubDateElement.Length - startToken;

            timeStampOffsetHours = pubDateElement.Substring(startToken, length);

            if (timeStampOffsetHours.StartsWith("+"))
              timeStampOffsetHours = timeStampOffsetHours.Substring(1, timeStampOffsetHours.Length - 1);
          }


        }
        else if (RssUtils.IsIso8601DateTZ(pubDateElement))
        {
          // Need to account for the seconds, 
          // NOTE: we already know this is a time in UTC because we are dealing with an RSS
          // feed
          if (!hasSeconds(pubDateElement))
            pubDateElement = addSeconds(pubDateElement);


          timeStampDateTime = pubDateElement.Substring(0, pubDateElement.IndexOf('Z') + 1);


          // No need to calculate hours and minutes
        }
        else
        {
          // not ISO 8601, so parse it as a good old fashioned date;
          // if parse throws an exception we take care of it below
          timeStampDateTime = pubDateElement;
        }


        // Feed dates use English names and the Gregorian calendar, so parsing uses the invariant
        // culture; a zoned time is converted to local time.
        pubDate = System.DateTime.Parse(timeStampDateTime, System.Globalization.CultureInfo.InvariantCulture);

        if (timeStampOffsetHours.Length > 0)
          pubDate = new System.DateTimeOffset(pubDate, TimeSpan.Parse(timeStampOffsetHours)).LocalDateTime;
      }
      catch (System.FormatException)
      {
        // Any failure, including bad text or a failed Substring, yields the current local time, so
        // this method does not throw.
        pubDate = System.DateTime.Now;

      }
      catch (System.Exception)
      {
        pubDate = System.DateTime.Now;
      }


      return pubDate;

    }


    /// <summary>
    /// Helper method to determine is the iso8601 date format get seconds
    /// </summary>
    private static bool hasSeconds(string datetime)
    {
      string[] timeParts = datetime.Split(':');

      // Two colons mean hour, minute and second are all present.
      if (timeParts.Length > 2)
        return true;
      else
        return false;
    }


    /// <summary>
    /// Helper method to add seconds to zulu iso8601 date format that don't have them
    /// </summary>
    private static string addSeconds(string datetime)
    {
      // Assumes a 'Z' is present; the seconds go right before it.
      datetime = datetime.Insert(datetime.IndexOf("Z"), ":00");
      return datetime;
    }
  } // class RssPubDate

}
