/*
 * Holds the parser's answer status for one device reply, fixed at construction. S433Welcome
 * derives from it to add parsed fields.
 */
namespace S433_Setup.Data
{
    public class DeviceMessage
    {
        S433Parser.AnswerStatus answerStatus;

        public S433Parser.AnswerStatus AnswerStatus
        {
            get { return answerStatus; }
        }

        public DeviceMessage(S433Parser.AnswerStatus answerStatus)
        {
            this.answerStatus = answerStatus;
        }
    }
}
