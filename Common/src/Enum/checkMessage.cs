/*
 * Result codes for layer checks: OK or one specific failure reason.
 */
using System;

namespace Common.Enum
{
    public enum checkMessage
    {
        OK,
        ReportLayerMustBePolygon,
        ZonationLayerMustBePolygon,
        SampleLayerMustBePoint,
        SampleIDMustBeUnique


    }
}
