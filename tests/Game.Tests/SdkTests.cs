using System;
using SimpleJSON;
using Xunit;

public class SdkTests
{
	[Fact]
	public void SimpleJsonReadsNestedEscapedInputAndWritesItBack()
	{
		string text = "{ \"result\" : { \"list\" : [ { \"name\" : \"face\\\"book\\\\\\u00e9\\n\", \"isConnect\" : 1 }, { \"name\" : \"twitter\", \"isConnect\" : \"0\" } ] }, \"errorCode\" : -3.0 }";
		JSONNode json = JSON.Parse(text);
		JSONNode list = json["result"]["list"];
		Assert.Equal(2, list.Count);
		Assert.Equal("face\"book\\\u00e9\n", list[0]["name"].Value);
		Assert.Equal(1, list[0]["isConnect"].AsInt);
		Assert.Equal(0, list[1]["isConnect"].AsInt);
		Assert.Equal(-3, json["errorCode"].AsInt);
		Assert.Null((string)json["result"]["npsn"]["deeper"]);
		Assert.Equal(0, json["missing"].AsInt);
		Assert.Equal(json.ToString(), JSON.Parse(json.ToString()).ToString());
		Assert.Contains("\"face\\\"book\\\\\u00e9\\n\"", json.ToString());
		Assert.Throws<FormatException>(() => JSON.Parse("{\"a\":[1,}"));
		Assert.Throws<FormatException>(() => JSON.Parse("{\"a\":\"open}"));
	}
}
