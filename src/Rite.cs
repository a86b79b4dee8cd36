namespace Peltarix
{
    /// The stages of the journey, in order.
    public enum Rite { Discover, Lens, Carry, Deliver, Mechanism, Echo, Resonance, None, Weigh }
}
