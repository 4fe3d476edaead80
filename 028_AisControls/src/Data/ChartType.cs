/*
 * Lists chart kinds, each with an explicit value from zero to seven.
 */
namespace AisControls.Data
{
    public enum ChartType { 
        LineChart=0,
        BarChart=1, 
        BarChart3D=2,
        PieChart=3,
        PieChart3D=4,
        MultLineChart=5,
        FunnelChart=6,
        TubeChart=7
    }
}
