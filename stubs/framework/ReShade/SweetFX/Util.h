// Stand-in for the SweetFX suite's helpers.
#pragma message "SweetFX 2.0 by shaders.example\n"
