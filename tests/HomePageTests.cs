/*
 * These tests fetch home.aspx, collect the text of each id'd span into a dictionary, and check the
 * visit counters the page shows. Each test takes a snapshot, causes one change (a visit, a visit
 * line appended to the stub file, or a new client session), then compares. The exact equalities
 * hold only if no other visit lands between the two loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

// Runs against the site that ./test.sh starts on 127.0.0.1:8080, and its SQL Server stand-in.
public class HomePageTests
{
    static Dictionary<string, string> Load(HttpClient client, string forwardedFor = null)
    {
        HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1:8080/home.aspx");
        // With this header, the page reports the given address as the visitor's IP instead of the
        // connection's.
        if (forwardedFor != null)
            request.Headers.Add("X-Forwarded-For", forwardedFor);
        HttpResponseMessage response = client.SendAsync(request).Result;
        response.EnsureSuccessStatusCode();
        Dictionary<string, string> values = new Dictionary<string, string>();
        // Only spans with a word-character id and no nested tags are captured, and a repeated id
        // keeps its last value.
        foreach (Match m in Regex.Matches(response.Content.ReadAsStringAsync().Result, "<span id=\"(\\w+)\">([^<]*)</span>"))
            values[m.Groups[1].Value] = m.Groups[2].Value;
        return values;
    }

    static int Number(Dictionary<string, string> page, string id)
    {
        // This throws if the span is missing or its text is not an integer.
        return int.Parse(page[id]);
    }

    [Fact]
    public void EachLoadRecordsTheVisitorsIp()
    {
        Dictionary<string, string> before = Load(new HttpClient());
        Dictionary<string, string> after = Load(new HttpClient(), "203.0.113.5");
        Assert.Equal("127.0.0.1", before["yourip"]);
        Assert.Equal("203.0.113.5", after["yourip"]);
        // One load adds one visit to today's count and to the overall count, and leaves
        // yesterday's count unchanged.
        Assert.Equal(Number(before, "todayonline") + 1, Number(after, "todayonline"));
        Assert.Equal(Number(before, "viweall") + 1, Number(after, "viweall"));
        Assert.Equal(Number(before, "yesterdayonline"), Number(after, "yesterdayonline"));
        Assert.Equal(DateTests.PersianToday(), after["datef"]);
    }

    [Fact]
    public void AVisitDatedYesterdayCountsForYesterday()
    {
        Dictionary<string, string> before = Load(new HttpClient());
        string visits = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/visits.txt");
        File.AppendAllText(visits, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + " 198.51.100.7\n");
        Dictionary<string, string> after = Load(new HttpClient());
        Assert.Equal(Number(before, "yesterdayonline") + 1, Number(after, "yesterdayonline"));
    }

    [Fact]
    public void OnlyANewSessionRaisesTheOnlineCount()
    {
        // Reusing one HttpClient keeps its cookies, so its second load rejoins the first session
        // rather than starting another.
        HttpClient returning = new HttpClient();
        int first = Number(Load(returning), "onlineuser");
        int afterNewClient = Number(Load(new HttpClient()), "onlineuser");
        int afterReturn = Number(Load(returning), "onlineuser");
        Assert.Equal(first + 1, afterNewClient);
        Assert.Equal(afterNewClient, afterReturn);
    }
}
