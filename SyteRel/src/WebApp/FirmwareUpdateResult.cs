/*
 * Outcome of a firmware update, made of a success flag, an in-progress flag and a numeric progress
 * value.
 */
using System;

namespace SyteRel.WebApp
{
    public class FirmwareUpdateResult
    {
        public bool IsSuccess { get; set; }
        public bool IsProgress { get; set; }
        public double Progress { get; set; }
    }
}
