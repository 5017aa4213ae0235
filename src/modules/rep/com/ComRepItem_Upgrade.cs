using Brirerix.comps;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.notice;
using Brirerix.modules.rep.data;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.utils.commands;
using Mivotix.Di;
using Brirerix.model.provider;

namespace Brirerix.modules.rep.com
{
}
