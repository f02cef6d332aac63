/*
 * Builds one CVMessage from the command-line arguments, each parsed as a FAST code, prints its
 * formatted list, then prints what setGalaxyEnv returns.
 */
using System;
using CVCommon.Config;
using CVCommon.Message;
using CVCommon.Message.Constants;

class Program
{
    static void Main(string[] args)
    {
        CVMessage messages = new CVMessage();
        foreach (string code in args)
            messages.AppendMessage(new MessageInfo(UInt64.Parse(code), Subsystem.FAST, "FAST code " + code));
        Console.Write(messages.FormattedMsgList);
        Console.WriteLine("setGalaxyEnv: " + EnvHelper.setGalaxyEnv());
    }
}
