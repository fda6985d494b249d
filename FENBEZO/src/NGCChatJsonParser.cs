/*
 * Holds the Type and SubType bytes taken from a converted system message.
 */
using System;

public class NGCChatJsonParser
{
    public NGCChatJsonParser()
    {
    }

    public byte Type { get; set; }
    public byte SubType { get; set; }
}
