// Stand-in for the McFX suite's helpers.
#pragma message "McFX 1.1.450 by Jane Roe\n"
