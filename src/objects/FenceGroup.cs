/*
 * Keeps one straight run of fence pieces as a bounding box on the fence grid. Add widens the box
 * with each new piece and throws once the box grows wider than one cell in both directions.
 * UpdateSize rebuilds the box from the remaining pieces after some are taken out of Objects. The
 * box is the only shape kept, so the point queries test the box and not which cells hold pieces.
 */
using System.Collections.Generic;
using System;
using Glib.utils;

namespace Brirerix.objects
{
    public class FenceGroup
    {
        private int _minX;
        private int _minY;
        private int _maxX;
        private int _maxY;

        private int _width;
        private int _height;

        /// <summary>
        /// Set by the last size update. It is true whenever the box is one column wide, which
        /// includes a lone piece.
        /// </summary>
        private bool _isVertical;

        public int Id;
        public List<FenceObjectModel> Objects = new List<FenceObjectModel>();

        public FenceGroup(int id)
        {
            Id = id;
        }

        public int X
        {
            get { return _minX; }
        }

        public int Y
        {
            get { return _minY; }
        }

        public int Width
        {
            get { return _width; }
        }

        public int Height
        {
            get { return _height; }
        }

        public bool IsVertical
        {
            get { return _isVertical; }
        }

        public bool IsOrientationDefined
        {
            // A lone piece reports IsVertical as true, so this tells a real run apart from a
            // single piece.
            get { return _width > 1 || _height > 1; }
        }

        public bool IsSingle
        {
            get { return _width == 1 && _height == 1; }
        }

        public bool IsEmpty
        {
            // Width stays 0 only before the first piece or after UpdateSize on an empty list.
            get { return _width == 0; }
        }

        public bool ContainsPoint(int x, int y)
        {
            return x >= _minX && y >= _minY && x < _minX + _width && y < _minY + _height;
        }

        public void Add(FenceObjectModel objectModel)
        {
            if (Objects.Contains(objectModel))
            {
                throw new Exception("FenceGroup.add() : 0");
            }
            // The box is widened before the piece joins Objects, so the first piece resets the box
            // instead of merging into the default zeros.
            updateSizeForObject(objectModel, Objects.Count == 0);

            objectModel.FenceGroupId = Id;
            Objects.Add(objectModel);

            // When this throws, the piece is already in Objects and already carries this Id.
            if (Width > 1 && Height > 1)
                throw new Exception("FenceGroup.add() : 1");
        }

        public void UpdateSize()
        {
            _minX = _minY = _maxX = _maxY = _width = _height = 0;
            for (int i = 0; i < Objects.Count; i++)
            {
                updateSizeForObject(Objects[i], i == 0);
            }
        }

        public bool IsAdjacentPoint(int x, int y)
        {
            if (IsSingle)
            {
                // A lone piece touches its four side neighbours; a piece at (3,2) is adjacent to
                // (2,2), (4,2), (3,1) and (3,3).
                return (x == _minX - 1 || x == _minX + 1) && y == _minY ||
                       (y == _minY - 1 || y == _minY + 1) && x == _minX;
            }
            if (IsVertical)
            {
                // A vertical run at x=3 from y=2 to 4 is adjacent only at (3,1) and (3,5), the
                // cells that extend its line.
                return x == _minX && (y == _minY - 1 || y == _maxY + 1);
            }
            return y == _minY && (x == _minX - 1 || x == _maxX + 1);
        }

        /// <summary>
        /// Tests only the coordinate along the run, so any point whose y equals an end of a
        /// vertical run counts, whatever its x.
        /// </summary>
        public bool IsBorderPoint(int x, int y)
        {
            if (IsVertical)
            {
                return y == _minY || y == _maxY;
            }
            else
            {
                return x == _minX || x == _maxX;
            }
        }

        private void updateSizeForObject(FenceObjectModel objectModel, bool isFirstObject)
        {
            var x = objectModel.FenceX;
            var y = objectModel.FenceY;

            if (isFirstObject)
            {
                _minX = _maxX = x;
                _minY = _maxY = y;
            }
            else
            {
                if (x < _minX)
                {
                    _minX = x;
                }
                if (y < _minY)
                {
                    _minY = y;
                }
                if (x > _maxX)
                {
                    _maxX = x;
                }
                if (y > _maxY)
                {
                    _maxY = y;
                }
            }

            // Example: pieces at (3,2) and (3,5) give a box from y=2 to 5, with width 1 and height
            // 4.
            _width = _maxX - _minX + 1;
            _height = _maxY - _minY + 1;
            _isVertical = (_width == 1);
        }

        public void Dispose()
        {
        }
    }
}
