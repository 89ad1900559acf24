using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // This class traverses through steps 
    // Each step itself have collection of QCConfigEditor's sort/filter popup control
    // If each step displays each popup on screen and select user selects some of them into sorting order, it should change step number
    // Traverser give the user to find the current current steo number and manage cursor
    class StepTraverser
    {
        // Step list
        private Dictionary<int, Control[]> m_list;
        
        // current step
        private int m_current;

        // constructor
        public StepTraverser(Dictionary<int, Control[]> stepList)
        {
            // The dictionary is held, not copied; keys are expected to run from 0 to Count-1,
            // because steps are looked up by index.
            m_list = stepList;
            m_current = 0;
        }

        // Move the cursor to the first item
        public void First()
        {
            m_current = 0;
        }

        // move the cursor to the next item
        public void Next()
        {
            // There is no upper bound; once past the end, IsDone returns true and CurrentItem
            // returns null.
            m_current++;
        }

        // return if the cusror is moved over the last item
        public bool IsDone()
        {
            if (m_current < m_list.Count)
            {
                return false;
            }
            return true;
        }

        // return the step group the cursor currently points
        public Control[] CurrentItem()
        {
            if (IsDone())
            {
                return null;
            }

            // Throws KeyNotFoundException if the dictionary lacks this step key, for example after
            // Set gives a step missing from a sparse key set.
            return m_list[m_current];
        }

        // checks if the given control belongs to the current step
        public bool IsCurrent(Control checkItem)
        {
            Control[] list = CurrentItem();
            if (list == null)
            {
                return false;
            }
            foreach (Control c in list)
            {
                if (c.Equals(checkItem))
                {
                    return true;
                }
            }
            return false;
        }
        // set current step as 'step'
        public void Set(int step)
        {
            // Not range-checked; a negative step passes IsDone and then fails the dictionary
            // lookup in CurrentItem.
            m_current = step;
        }

        // set current step as the item found to 'setItem'
        public void Set(Control setItem)
        {
            // Sets the current step to -1 when the control is in no step.
            int item = FindStep(setItem);
            m_current = item;
        }

        // Returns current step 
        public int CurrentStep()
        {
            return m_current;
        }

        // Returns step number for the item 'setItem'
        public int FindStep(Control setItem)
        {
            // Returns -1 when the control is in no step; the first step containing it wins.
            int retval = -1;

            for (int i = 0; i < m_list.Count; i++)
            {
                foreach(Control c in m_list[i])
                {
                    if (c.Equals(setItem))
                    {
                        retval = i;
                        break;
                    }
                }
                if (retval >= 0)
                {
                    break;
                }
            }
            return retval;
        }

        // Returns StepGroup which the step 'step' belongs to
        public StepGroup GetStepGroup(int step)
        {
            // Fixed split: steps 0-2 are Category, 3-6 are Filter, 7-10 are Main, and any other
            // step, including negatives only below zero to Category, maps back to Category.
            if (step < 3)
            {
                return StepGroup.Category;
            }
            else if (step < 7)
            {
                return StepGroup.Filter;
            }
            else if (step < 11)
            {
                return StepGroup.Main;
            }
            return StepGroup.Category;
        }
    }
}
