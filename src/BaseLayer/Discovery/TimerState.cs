/*
 * Wraps one threading timer reference in a holder object that can be changed.
 */
using System.Threading;

namespace DRADEVIO.OpenAPISDK.BaseLayer.Discovery
{
    class TimerState
    {
        public Timer timer;
    }
}
