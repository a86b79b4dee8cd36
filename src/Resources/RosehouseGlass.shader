Shader "Peltarix/RosehouseGlass" { SubShader { Pass { } } }
// Placeholder: the engine stand-in draws nothing, so this shader has no code.
