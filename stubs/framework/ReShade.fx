// Stand-in for the framework's main shader file.
#include "ReShade\Pipeline.cfg"
