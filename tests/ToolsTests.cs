/*
 * Checks that Tools.DecodePackets takes one framed packet at a time from a byte buffer built by
 * Tools.EncodePacket, returns null while a packet is incomplete and removes what it decodes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xunit;

public class ToolsTests
{
    [Fact]
    public void EncodedPacketsDecodeOneAtATimeAndWaitForTheRest()
    {
        byte[] first = Tools.EncodePacket(Encoding.UTF8.GetBytes("abcd"));
        byte[] second = Tools.EncodePacket(Encoding.UTF8.GetBytes("xyz"));
        // The buffer holds all of the first packet and only five bytes of the second.
        var stream = new List<byte>(first.Concat(second.Take(5)));

        Assert.Equal("abcd", Encoding.UTF8.GetString(Tools.DecodePackets(ref stream)));
        // Only part of the second packet is buffered, so nothing is returned and those bytes stay
        // for later.
        Assert.Null(Tools.DecodePackets(ref stream));
        stream.AddRange(second.Skip(5));
        Assert.Equal("xyz", Encoding.UTF8.GetString(Tools.DecodePackets(ref stream)));
        // Each decode removes its bytes through the ref list, so nothing is left once both are
        // read.
        Assert.Empty(stream);
    }
}
