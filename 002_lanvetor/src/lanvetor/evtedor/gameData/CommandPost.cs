/*
 * A MapItem subtype with no members of its own; the raw value goes straight to MapItem's
 * constructor.
 */
namespace lanvetor.evtedor.gameData {
    public class CommandPost : lanvetor.evtedor.gameData.MapItem, IDispatcher {
        public CommandPost(object value) : base(value) {
        }
    }
}
