/*
 * Appends the server's ability views to the local unit's list, which the full ability-list load
 * must already have created.
 */
namespace CommandFunction
{
    /// <summary>
    /// アビリティを追加するFunction
    /// </summary>
    public class AddAbilityFunction : GameCommandFunction<Server.AddAbilityCommand>
    {   
        protected override void OnExecute(Server.AddAbilityCommand command)
        {
            UnitComp.Abilities.AddRange(command.Views);
        }
    }
}
