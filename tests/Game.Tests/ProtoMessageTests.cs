/*
 * Round-trips one sAward through protobuf-net and checks that all three fields come back
 * unchanged.
 */
using System.IO;
using Xunit;

public class ProtoMessageTests
{
	[Fact]
	public void AMessageSurvivesProtobufNet()
	{
		TeJiePackageMsg.sAward award = new TeJiePackageMsg.sAward { nId = 301, nNum = 5, nBind = 1 };
		MemoryStream ms = new MemoryStream();
		ProtoBuf.Serializer.Serialize(ms, award);
		// The stream is rewound so deserialization reads from the start.
		ms.Position = 0;
		TeJiePackageMsg.sAward back = ProtoBuf.Serializer.Deserialize<TeJiePackageMsg.sAward>(ms);
		Assert.Equal(301, back.nId);
		Assert.Equal(5, back.nNum);
		Assert.Equal(1, back.nBind);
	}
}
