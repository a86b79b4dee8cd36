/*
 * Serializable data classes describing a catalog of models and materials. Models list material
 * names and sizes; materials list texture names, colour and surface settings.
 */
using UnityEngine;

namespace Peltarix
{
    [System.Serializable] public class RealismCatalog { public RealModel[] models; public RealMaterial[] materials; }
    [System.Serializable] public class RealModel { public string id, asset; public string[] materials; public float width, height, depth; }
    [System.Serializable] public class RealMaterial { public string name, albedo, normal, orm, alpha; public float[] color; public float metal, rough, cutoff; public bool cutout; }
}
