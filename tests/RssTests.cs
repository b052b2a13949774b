using System;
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
    /// ISO 8601 text: an offset is cut off, not applied; a Zulu time gets its seconds; a date
    /// alone gives midnight
    /// </summary>
    [Theory]
    [InlineData("2004-05-06T10:20:30-05:00", 10, 20, 30)]
    [InlineData("2004-05-06T10:20:30+02:00", 10, 20, 30)]
    [InlineData("2004-05-06T10:20Z", 10, 20, 0)]
    [InlineData("2004-05-06", 0, 0, 0)]
    public void ComputeModifiedPubDate_Iso8601(string text, int hour, int minute, int second)
    {
      Assert.Equal(new DateTime(2004, 5, 6, hour, minute, second), RssPubDate.ComputeModifiedPubDate(text));
    }

    /// <summary>
    /// Other date text, such as RFC 822, is parsed with its zone
    /// </summary>
    [Fact]
    public void ComputeModifiedPubDate_Rfc822()
    {
      DateTime pubDate = RssPubDate.ComputeModifiedPubDate("Tue, 04 May 2004 10:20:30 GMT");
      Assert.Equal(new DateTime(2004, 5, 4, 10, 20, 30, DateTimeKind.Utc), pubDate.ToUniversalTime());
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
    public void Iso8601Checks(string text, bool iso, bool local, bool tz, bool localNoTZ)
    {
      Assert.Equal(iso, RssUtils.IsIso8601Date(text));
      Assert.Equal(local, RssUtils.IsIso8601DateLocal(text));
      Assert.Equal(tz, RssUtils.IsIso8601DateTZ(text));
      Assert.Equal(localNoTZ, RssUtils.IsIso8601DateLocalNoTZ(text));
    }
  }
}
