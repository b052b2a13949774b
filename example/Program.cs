using System;
using Rss.Shared;

namespace Rss.Shared.Example
{
  /// <summary>
  /// Prints, for each argument, the four ISO 8601 checks and the computed pubDate, tab-separated
  /// </summary>
  public static class Program
  {
    public static void Main(string[] args)
    {
      foreach (string arg in args)
      {
        Console.WriteLine(string.Join("\t", arg,
          RssUtils.IsIso8601Date(arg),
          RssUtils.IsIso8601DateLocal(arg),
          RssUtils.IsIso8601DateTZ(arg),
          RssUtils.IsIso8601DateLocalNoTZ(arg),
          RssPubDate.ComputeModifiedPubDate(arg).ToString("o")));
      }
    }
  }
}
