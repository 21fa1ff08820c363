/*
 * Layer geometry kinds: nothing, point, polyline, polygon and raster.
 */
using System;

namespace Common.Enum
{
    public enum MapLayerType
    {
        nothing,
        point,
        polyline,
        polygon,
        raster

    }
}
