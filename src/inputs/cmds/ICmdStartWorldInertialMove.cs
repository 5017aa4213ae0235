/*
 * Command whose Init takes a velocity and returns an ICommand.
 */
using Glib.utils.commands;
using UnityEngine;

namespace Brirerix.inputs.cmds
{
    public interface ICmdStartWorldInertialMove : ICommand
    {
        ICommand Init(Vector3 velocity);
    }
}
