/*
 * Carries a string through the messenger to signal a new frame to registered receivers.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
namespace SelbeNix.ViewModels
{
    public class FrameArrivedMessage : ValueChangedMessage<string>
    {
        public FrameArrivedMessage(string value) : base(value)
        {
            
        }
    }
}
