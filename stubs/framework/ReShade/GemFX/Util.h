// Stand-in for the GemFX suite's helpers.
#pragma message "GemFX 1.502.11.1 by JohnDoe\n"
