using System;
using System.Globalization;
using Rss.Shared;
using Xunit;

namespace Rss.Shared.Tests
{
  /// <summary>
  /// Tests of the two jobs: computing a pubDate and classifying ISO 8601 date text
  /// </summary>
  public class RssTests
  {
    /// <summary>
    /// ISO 8601 text: an offset or a 'Z' gives that time in local time; a Zulu time gets its
    /// seconds; a date alone gives local midnight
    /// </summary>
    [Theory]
    [InlineData("2004-05-06T10:20:30-05:00", 15, 20, 30, DateTimeKind.Utc)]
    [InlineData("2004-05-06T10:20:30+02:00", 8, 20, 30, DateTimeKind.Utc)]
    [InlineData("2004-05-06T10:20Z", 10, 20, 0, DateTimeKind.Utc)]
    [InlineData("2004-05-06", 0, 0, 0, DateTimeKind.Local)]
    public void ComputeModifiedPubDate_Iso8601(string text, int hour, int minute, int second, DateTimeKind kind)
    {
      DateTime expected = new DateTime(2004, 5, 6, hour, minute, second, kind).ToLocalTime();
      Assert.Equal(expected, RssPubDate.ComputeModifiedPubDate(text));
    }

    /// <summary>
    /// Other date text, such as RFC 822, is parsed with its zone and the Gregorian calendar, even
    /// where the current culture's calendar is another
    /// </summary>
    [Theory]
    [InlineData("Tue, 04 May 2004 10:20:30 GMT", 5, 4, 10)]
    [InlineData("Thu, 04 Mar 2004 10:20:30 -0500", 3, 4, 15)]
    public void ComputeModifiedPubDate_Rfc822(string text, int month, int day, int hour)
    {
      CultureInfo culture = CultureInfo.CurrentCulture;
      CultureInfo.CurrentCulture = new CultureInfo("th-TH");
      try
      {
        DateTime pubDate = RssPubDate.ComputeModifiedPubDate(text);
        Assert.Equal(new DateTime(2004, month, day, hour, 20, 30, DateTimeKind.Utc), pubDate.ToUniversalTime());
      }
      finally
      {
        CultureInfo.CurrentCulture = culture;
      }
    }

    /// <summary>
    /// Text that can't be parsed gives the current time
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("not a date")]
    public void ComputeModifiedPubDate_Unparsable(string text)
    {
      DateTime before = DateTime.Now;
      DateTime pubDate = RssPubDate.ComputeModifiedPubDate(text);
      Assert.InRange(pubDate, before, DateTime.Now);
    }

    /// <summary>
    /// The four checks: ISO 8601, local, zoned, and not zoned
    /// </summary>
    [Theory]
    [InlineData("2004-05-06T10:20:30Z", true, false, true, false)]
    [InlineData("2004-05-06T10:20:30-05:00", true, true, true, false)]
    [InlineData("2004-05-06", true, true, false, true)]
    [InlineData("Tue, 04 May 2004 10:20:30 GMT", false, false, false, true)]
    [InlineData("Thu, 04 Mar 2004 10:20:30 -0500", false, false, false, true)]
    public void Iso8601Checks(string text, bool iso, bool local, bool tz, bool localNoTZ)
    {
      Assert.Equal(iso, RssUtils.IsIso8601Date(text));
      Assert.Equal(local, RssUtils.IsIso8601DateLocal(text));
      Assert.Equal(tz, RssUtils.IsIso8601DateTZ(text));
      Assert.Equal(localNoTZ, RssUtils.IsIso8601DateLocalNoTZ(text));
    }
  }
}
