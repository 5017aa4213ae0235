/*
 * Builds the list of reward steps for a bot. The starting awards are split across a random number
 * of clicks, drawn from the active option's clicks range. The per-step counts are shuffled, then
 * each step is filled with randomly picked single units that are merged per item. Final awards,
 * when present, become one extra step appended after the shuffle, so they always come last.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.items;
using Brirerix.modules.metaBots.data;
using Glib.utils.commands;

namespace Brirerix.modules.metaBots.cmd
{
	public class CmdMetaBot_InitSteps : Command {

		public MetaBotModuleModel           info;
		public MetaBotStateInfo             stateInfo;
		public MetaBotHandlerStateInfo      handlerStateInfo;

		public List<MetaBotAwardPoint> steps;

		public override void execute () {
			base.execute();

			steps = new List<MetaBotAwardPoint>();

			// Получаем стартовую награду
			var awards = handlerStateInfo.awards != null && handlerStateInfo.awards.Count > 0 ? ItemUtils.copyItems(handlerStateInfo.awards) : null;
			var awardsCount = awards != null ? ItemUtils.getTotalCount(awards) : 0;

			// Получаем рандомное кол-во хотов от наград
			var option = info.getOption();
            var botClicks = Mat.RandomInt(option.clicks[0], option.clicks[1]);

			// Проверка конечной награды
			MetaBotAwardPoint lastPoint = null;
			if(handlerStateInfo.final_awards != null && handlerStateInfo.final_awards.Count > 0) {
				lastPoint = new MetaBotAwardPoint();
				lastPoint.awardsCount = ItemUtils.getTotalCount(handlerStateInfo.final_awards);
				lastPoint.awards = ItemUtils.concatItems(handlerStateInfo.final_awards);
			}

			// Расчитываем кол-во наград
			var step = (int)(awardsCount / botClicks);
			if(step == 0) step = 1;

			// Генерация шагов награды
			for(var i = 0; i < botClicks; i++) {
				var point = new MetaBotAwardPoint();

				// Если наград меньше чем кол-во хотов и это не последняя итерация 
				if(awardsCount - step >= 0 && i < botClicks - 1) {
					point.awardsCount = step;
					awardsCount -= step;
				} else {
					point.awardsCount = awardsCount;
					awardsCount = 0;
				}

				steps.Add(point);
			}

			// Перемешиваем
			steps.Shuffle();

			// Формируем списки наград
			if(awards != null) {
				foreach(var point in steps) {
					// Формируем список хота
					if(point.awardsCount > 0) {
						for(var q = 0; q < point.awardsCount; q++) {
							// Each pass takes one unit from a random remaining item and drops that
							// item once its count reaches zero, so one item can appear in several
							// steps.
							var ind = Mat.RandomInt(0, awards.Count - 1);
							var item = awards[ind];
							item.count--;
							point.awards.Add(item.cloneItem(1));
							if(item.count <= 0) awards.RemoveAt(ind);
						}
						// Merges the single-unit clones into combined entries.
						point.awards = ItemUtils.concatItems(point.awards);
					}
				}
			}


			// Добавляем последнюю награду если она есть
			if(lastPoint != null) {
				steps.Add(lastPoint);
			}

		}

	}
}
