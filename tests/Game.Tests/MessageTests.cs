/*
 * Checks that protobuf messages keep every field when framed and unframed through MessageCodeMap,
 * and that the Pvp descriptor loads together with its dependency.
 */
using BottleClient;
using Com.Dorvoro.Mango.Pvp.Messages;
using Com.Dorvoro.Roommultiplayer.Messages;
using Xunit;

public class MessageTests
{
    [Fact]
    public void MessagesSurviveFramingThroughTheCodeMap()
    {
        // The map is filled from the Pvp descriptor before any message is framed.
        MessageCodeMap.Init(PvpMessagesReflection.Descriptor);
        var login = new LoginResponse { ModelUrl = "/model", Registration = true,
            Player = new PlayerMessage { Id = 42, Name = "Ann", Gold = 300, Trophies = 12.5 } };
        var end = new EndRoundMessage { RoundId = 3, NextRoundIn = 5 };
        end.Winners.Add(new RoundWinnerMessage { PlayerId = 1, Name = "A", Score = 1.5f, IsWinner = true });
        end.Winners.Add(new RoundWinnerMessage { PlayerId = 2, Name = "B", Position = 2, Reward = 10 });

        // Protobuf value equality compares every field, including the repeated Winners, so any
        // field lost or changed in framing fails the test.
        Assert.Equal(login, MessageCodeMap.Unframe(MessageCodeMap.Frame(login)));
        Assert.Equal(end, MessageCodeMap.Unframe(MessageCodeMap.Frame(end)));
    }

    [Fact]
    public void PvpDescriptorLoadsWithItsDependency()
    {
        var descriptor = PvpMessagesReflection.Descriptor;
        Assert.Contains(descriptor.Dependencies, d => d == MessagesReflection.Descriptor);
        Assert.Contains(descriptor.MessageTypes, m => m.ClrType == typeof(InitResponse));
    }
}
