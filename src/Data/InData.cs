/*
 * Collects text received from the device and turns complete answers into queued messages.
 * NewInData appends each chunk to a buffer and asks S433Parser for one answer. For that answer it
 * queues an S433Welcome and an S433Data when their FromDump accepts the text, then a plain
 * DeviceMessage carrying the status. FindCommand takes the oldest queued message of a given type.
 */
using System;
using System.Collections.Generic;

namespace S433_Setup.Data
{
    public class InData
    {
        private string inData = "";
        private List<DeviceMessage> commands = new List<DeviceMessage>();

        public InData()
        { }

        public void NewInData(string inData)
        {
            this.inData += inData;
            string command;
            S433Parser.AnswerStatus answerStatus;
            // Only one answer is taken per call; if a chunk completes two answers, the second
            // stays in the buffer until the next call.
            if (S433Parser.Parser(ref this.inData, out command, out answerStatus))
            {
                S433Welcome welcome = S433Welcome.FromDump(answerStatus, command.Trim());
                if (welcome != null)
                { commands.Add(welcome); }

                S433Data s433Data = S433Data.FromDump(answerStatus, command.Trim());
                if (s433Data != null)
                { commands.Add(s433Data); }

                DeviceMessage data = new DeviceMessage(answerStatus);
                commands.Add(data);
            }
        }

        /// <summary>
        /// Empties only the message queue; any partial text in the buffer is kept.
        /// </summary>
        public void Clear()
        { commands.Clear(); }

        public DeviceMessage FindCommand(Type type)
        {
            for (int i = 0; i < commands.Count; i++)
            {
                // The type must match exactly, so a subclass does not match a request for its base
                // type; a found message is removed, so each one is returned once.
                if (commands[i].GetType() == type)
                {   
                    DeviceMessage dm = commands[i];
                    commands.RemoveAt(i);
                    return dm;            
                }
            }

            return null;
        }
    }
}
