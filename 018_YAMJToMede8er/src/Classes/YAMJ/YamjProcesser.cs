/*
 * Declares two callback signatures, one reporting completion with a cancelled flag and one
 * carrying a message string.
 */
using YAMJ_To_Mede8er.Classes;
using YAMJ_To_Mede8er.Classes.YAMJ;

namespace YAMJ_To_Mede8er.Classes.YAMJ
{
    public delegate void YamjProcessorCompleteEventHandler(object sender, bool cancelled);
    public delegate void YamjProcessorMessageEventHandler(object sender, string processorMessage);
}
