/*
 * Updates the sprite of a seed element to match the status type the server sends.
 */
namespace CommandFunction
{
    public class UpdateSeedFunction : GameCommandFunction<Server.UpdateSeedCommand>
    {
        protected override void OnExecute(Server.UpdateSeedCommand command)
        {
            var elem = FieldComp.GetElementById(command.ElementId);
            // Elements that are missing or are not SeedComponents are ignored.
            if(elem == null || !(elem is SeedComponent))
            {
                return;
            }

            (elem as SeedComponent).UpdateSprite(command.StatusType);
        }
    }
}
