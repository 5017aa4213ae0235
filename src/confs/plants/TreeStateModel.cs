using System;
using Brirerix;
using Brirerix.gameObjs;


namespace Brirerix.confs.plants {

    /**
    * Информационная модель для работы с состоянием дерева на клиенте.
    */
    // Deprecated.
    [Obsolete]
    public class TreeStateModel {

        //Состояния дерева на сервере
        public const int StateIdle = 0;
        public const int StateWork = 1;
        public const int StateReady = 2;

        /**
        * Состояние игрового объекта.
        */
        public int State { get; set; }
        /**
        * Количество раз, которое дерево было активировано
        */
        public int UseCount { get; set; }
        /**
        * Время в секундах до перезарядки.
        */
        public int Time { get; set; }

  
        /// <summary>
        /// Returns null when the object model or its tree module data is missing, so callers must
        /// check the result.
        /// </summary>
        public static TreeStateModel Parse(StateModel objectModel) {

            if (objectModel == null) {
                return null;
            }

            ByteArray data = objectModel.GetInfo<ByteArray>(ModuleId.TREE.id);

            if (data != null) {
                // Initializers run in written order and must match the stream: Time as an int,
                // then State and UseCount as one byte each. Reordering them misreads the data.
                return new TreeStateModel() {
                    Time = data.ReadInt(),
                    State = data.ReadByte(),
                    UseCount = data.ReadByte(),
                };
            }

            return null;
        }
    }
}
