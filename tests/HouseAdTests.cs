/*
 * Runs the main menu against the local ad server and checks that the banner's texture bytes and
 * the opened link are the ones the server was given.
 */
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;
using static VehicleSelectionTests;

public class HouseAdTests
{
	[Fact]
	public void BannerComesFromTheAdServerAndAClickOpensItsLink()
	{
		var image = new byte[] { 137, 80, 78, 71, 1, 2, 3 };
		var server = AdServer.Start(0, image, "https://example.org/game");
		// Every HttpClient made after this, including the one in WWW's constructor, sends its
		// requests through the ad server as a proxy.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
		try
		{
			var log = Play("Main Menu", "frames 3", "click Banner");
			var banner = Program.Find("Banner");
			Assert.Equal("housead", banner.transform.parent.parent.parent.parent.name);
			var material = banner.GetComponent<UITexture>().material;
			Assert.Same(banner.GetComponent<houseadnew>().tempmat, material);
			Assert.Equal(image, material.mainTexture.bytes);
			Assert.Contains("OpenURL https://example.org/game", log);
		}
		finally
		{
			server.Stop();
		}
	}
}
