/*
 * Xunit facts that pin down how codes, FAST error numbers and exceptions become localized text,
 * and how CVMessage stacks MessageInfo entries. Translation goes through the shared
 * MessageMapManager.instance, and a miss yields an empty string and a code of UInt64.MaxValue. A
 * packed 64-bit code carries code and severity together, and resource names reuse the packed value
 * in hex. The environment fact changes the process-wide PATH and undoes that in finally.
 */
using System;
using CVCommon;
using CVCommon.Config;
using CVCommon.Message;
using CVCommon.Message.Constants;
using ManagedLogger.MessageFramework;
using Xunit;

namespace no.fast.ds.search
{
    // The caller's FAST exception type, mapped by its full name.
    public class QueryException : Exception { public QueryException(string message) : base(message) { } }
}

public class MessageFrameworkTests
{
    const string Text1001 = "The FAST search engine reported code 1001.";
    const string QueryText = "Query exception.";

    [Fact]
    public void TypedResourceGivesText()
    {
        Assert.Equal(Text1001, Resource1._0x8000014000003E9);
        Assert.Equal("Subsystem message.", Resource1.SUBSYSTEMMESSAGE);
    }

    [Fact]
    public void MessageCodeGivesTextOrEmpty()
    {
        Assert.Equal("Null query.", new MessageInfo(QuerySystem.NullQuery, "ctx").message);
        Assert.Equal("Null query.", MessageInfo.Lookup(QuerySystem.NullQuery));
        // A code with no resource entry still builds a message, and its text is empty.
        Assert.Equal("", new CVMessage(0x1234UL, "ctx").LastMessage.message);
    }

    [Fact]
    public void FastCodeIsTranslated()
    {
        Assert.Equal(Text1001, MessageInfo.ExtCodeLookup(1001, Subsystem.FAST));
        MessageInfo info = new MessageInfo(1001UL, Subsystem.FAST, "ctx");
        // The FAST number 1001 (0x3E9) is replaced by the packed code, whose low 32 bits are
        // 0x000003E9 and whose next byte is the severity 0x14.
        Assert.Equal(0x8000014000003E9UL, info.code);
        Assert.Equal(Text1001, info.message);
        Assert.Equal("FAST", info.subsystem);

        MessageInfo unknown = new MessageInfo(9999UL, Subsystem.FAST, "ctx");
        Assert.Equal(UInt64.MaxValue, unknown.code);
        Assert.Equal("", unknown.message);
        // Mapping is per subsystem: 1001 is known under FAST but not under QSDK.
        Assert.Equal(UInt64.MaxValue, MessageMapManager.instance.LookupExtCode(1001, Subsystem.QSDK));
        Assert.Equal("", MessageMapManager.instance[Subsystem.QSDK, 1001UL]);
    }

    [Fact]
    public void ExceptionIsTranslatedByCodeThenByType()
    {
        // The number after "Code:" in the exception text, here 1002, is what gets translated.
        CVMessage byCode = new CVMessage(Subsystem.FAST, new Exception("search failed Code: 1002"), "ctx");
        Assert.Equal(Resource1._0x8000020000003EA, byCode.LastMessageStringLocalized);
        Assert.Equal("The FAST search engine reported code 1002.", byCode.LastMessageStringLocalized);

        Exception query = new no.fast.ds.search.QueryException("bad query");
        Assert.Equal(QueryText, new MessageInfo(query, Subsystem.FAST, "ctx").message);
        // The embedded 9999 has no FAST mapping, so the lookup falls back to the exception's type
        // name.
        Assert.Equal(QueryText, MessageMapManager.instance[Subsystem.FAST, new no.fast.ds.search.QueryException("bad Code: 9999")]);

        UInt32 fastCode;
        Assert.False(FASTExceptionHelper.RetrieveMessageCode(query, out fastCode));
        Exception other = new InvalidOperationException("no code");
        Assert.Equal("", MessageInfo.Lookup(other, Subsystem.FAST));
        Assert.Equal(UInt64.MaxValue, MessageMapManager.instance.LookupException(other, Subsystem.FAST));
    }

    [Fact]
    public void MessageStack()
    {
        // The extra context goes after the message's own context, joined by ". ".
        CVMessage stack = new CVMessage(new MessageInfo(1001UL, Subsystem.FAST, "first"), "custom");
        Assert.Equal("first. custom", stack.LastMessage.context);
        CVMessage other = new CVMessage(Subsystem.FAST, new no.fast.ds.search.QueryException("bad query"), "second");
        stack.AppendMessage(other);
        Assert.Equal(2, stack.MessageList.Count);
        // FormattedMsgList puts the newest message first, one line per message ending in a
        // newline, and adds the exception's type and text when one is attached.
        Assert.Equal("second,Subsystem:[FAST] reported the following message:[" + QueryText + "]\n The underlying exception was:"
            + "no.fast.ds.search.QueryException and the message:bad query\nfirst. custom,Subsystem:[FAST] reported the following message:[" + Text1001 + "]\n", stack.FormattedMsgList);
        // Casting the stack to Exception gives the exception carried by its top message.
        Assert.IsType<no.fast.ds.search.QueryException>((Exception)stack);
        Assert.StartsWith(" second , The subsystem[FAST],reported - " + QueryText, (string)stack.LastMessage);

        stack.RemoveLastMessage();
        stack.AppendMessage(new MessageInfo(QuerySystem.NullQuery, "third"));
        // Casting to ulong reads the packed code of the top message, so removing that message
        // exposes the one below.
        Assert.Equal(QuerySystem.NullQuery, (ulong)stack);
        stack.RemoveLastMessage();
        Assert.Equal(0x8000014000003E9UL, (ulong)stack);
        Assert.Equal("first. custom,Subsystem:[FAST] reported the following message:[" + Text1001 + "]", stack.LastMessageString);

        CVMessage copy = new CVMessage();
        Assert.Equal("", copy.LastMessageString);
        Assert.Equal("", copy.LastMessageStringLocalized);
        stack.AppendMessage(new MessageInfo(QuerySystem.NullQuery, "last"));
        // Appending a whole CVMessage brings its entries over, so its top entry becomes the copy's
        // top.
        copy.AppendMessage(stack);
        Assert.Equal("last", copy.LastMessage.context);
        Assert.Equal("last", new CVMessage(stack).LastMessage.context);
    }

    [Fact]
    public void MessageCodePacksAndUnpacks()
    {
        MessageCode packed = new MessageCode(1001, 0x14, Subsystem.FAST);
        Assert.Equal(0x8000014000003E9UL, (UInt64)packed);
        MessageCode read = new MessageCode(0x8000014000003E9UL);
        Assert.Equal(1001u, read.code);
        Assert.Equal(0x14, read.severity);
        Assert.Equal(Subsystem.FAST, read.susbsystem);
        Assert.Equal(0x8000014000003E9UL, new MessageCode(read.ID).msgNum);

        // Subsystem, severity and code are packed the same way as in MessageCode, giving
        // 0x8000014000003E9.
        CVMessage msg = new CVMessage(Subsystem.FAST, (UInt16)0x14, 1001, "ctx");
        Assert.Equal(0x8000014000003E9UL, (ulong)msg);
        Assert.Equal(Text1001, msg.LastMessageStringLocalized);
    }

    [Fact]
    public void GalaxyEnvPrependsInstanceFolderOnce()
    {
        string oldPath = Environment.GetEnvironmentVariable("PATH");
        try
        {
            // No CV_TESTINSTANCE_UNSET variable exists, so nothing is changed and false comes
            // back.
            Assert.False(EnvHelper.setGalaxyEnv("TESTINSTANCE_UNSET"));
            Environment.SetEnvironmentVariable("CV_TESTINSTANCE", "/opt/testinstance/bin");
            Assert.True(EnvHelper.setGalaxyEnv("TESTINSTANCE"));
            // The value of the CV_ variable is put in front of PATH with a ';' separator.
            Assert.Equal("/opt/testinstance/bin;" + oldPath, Environment.GetEnvironmentVariable("PATH"));
            // A second call still returns true but does not prepend the folder again.
            Assert.True(EnvHelper.setGalaxyEnv("TESTINSTANCE"));
            Assert.Equal("/opt/testinstance/bin;" + oldPath, Environment.GetEnvironmentVariable("PATH"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", oldPath);
            // Setting the variable to null deletes it, so later runs start without it.
            Environment.SetEnvironmentVariable("CV_TESTINSTANCE", null);
        }
    }
}
