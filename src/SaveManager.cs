/*
 * Declares how a save-device event is answered (nothing, prompt or force) and the internal states
 * of the device prompt.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace JimmyVsZombies
{
    public enum SaveDeviceEventResponse
    {
        Nothing,
        Prompt,
        Force
    }

    internal enum SaveDevicePromptState
    {
        None,
        ShowSelector,
        PromptForCanceled,
        ForceCanceledReselection,
        PromptForDisconnected,
        ForceDisconnectedReselection
    }
}
