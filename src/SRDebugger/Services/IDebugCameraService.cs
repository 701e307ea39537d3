/*
 * Contract exposing a single read-only Camera for the debug camera service.
 */
using UnityEngine;

namespace SRDebugger.Services
{
    public interface IDebugCameraService
    {
        Camera Camera { get; }
    }
}
