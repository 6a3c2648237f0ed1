/*
 * Declares an apartment-scene class that adds nothing to ApartmentSpineBase.
 */
namespace Otogi.Scenes.Apartment {
    public class ApartmentHuman : ApartmentSpineBase {
    }
}
