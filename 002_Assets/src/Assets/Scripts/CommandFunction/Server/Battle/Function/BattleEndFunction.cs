/*
 * Takes each listed element out of battle mode when a battle ends, hiding its battle gauge and
 * starting its HP gauge. When the list includes the local unit, the client's game state also
 * leaves battle. On a forced end the BGM stops at once; otherwise an empty task is scheduled two
 * seconds ahead.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// バトル終了を通知するFunction
    /// </summary>
    public class BattleEndFunction : GameCommandFunction<Server.BattleEndCommand>
    {
        protected override void OnExecute(Server.BattleEndCommand command)
        {
            LogService.LogWarning("BattleEndFunction: " + command.ElementIds);
            // A null id list means no unit leaves battle, so nothing is done.
            if(command.ElementIds == null)
            {
                return;
            }

            foreach(var id in command.ElementIds)
            {
                // Ids that no longer resolve to a UnitComponent are skipped, so one stale id does
                // not stop the rest.
                var unit = FieldComp.GetElementById(id) as UnitComponent;
                if(unit == null)
                {
                    continue;
                }

                unit.IsBattleMode = false;
                unit.HideUnitGauge();
                unit.StartUnitHpGauge();

                // Only the local player's unit ends the client's own battle state; other units
                // just get their gauges reset.
                if(id == UnitComp.ElementId)
                {
                    GameStateComp.BattleEnd();

                    if(command.IsForceEnd)
                    {
                        // Monster全滅終了ならBGM即座に切る
                        SoundManager.Instance.StopBGM();
                    }
                    else
                    {
                        // スリープを行った場合、フィールドでHPが回復される所を見えるようにするため一時停止
                        GameStateComp.TaskScheduler.RegisterTask(new TaskScheduler.TimeTask
                        {
                            ExecuteTime = System.DateTime.UtcNow.AddSeconds(2),
                            TaskAction = () => { }
                        });
                    }
                }
            }
        }
    }
}
