Shader "Peltarix/RealismLit" { SubShader { Pass { } } }
// Placeholder: the engine stand-in draws nothing, so this shader has no code.
