/*
 * Parses a course description text into an Id, a Name and a list of Lesson entries, and keeps the
 * autorun path, which is the only value Equals compares.
 */
using System;
using System.Collections.Generic;

namespace OrbitApp
{
    public class Course : IEquatable<Course>
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public string Autorun { get; set; }

        /// <summary>
        /// لیست اسم و فایل‌ها
        /// </summary>
        public Lesson[] Lessons { get; set; }


        public string MovieDirectory { get; set; }
        public string PlayerFileName { get; set; }

        public string BackgroundFileName { get; set; }

        public Course(string text, string autorun)
        {
            Autorun = autorun;

            // Splitting on both '\r' and '\n' with empty entries removed turns "\r\n" line endings
            // into one break and drops blank lines, so the indices below count only non-empty
            // lines.
            string[] lines = text.Split(new[] { '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries);


            // The value starts two characters after the first colon, skipping the colon and the
            // one character after it; e.g. "Id: 1234" gives "1234".
            Id = lines[0].Substring(lines[0].IndexOf(':') + 2);
            Name = lines[1].Substring(lines[1].IndexOf(':') + 2);

            var lessons = new List<Lesson>();
            // Lines from index 2 up to but not including the last one become lessons, so the last
            // line is never read; with 5 lines, indices 2 and 3 become lessons.
            for (var i = 2; i < lines.Length - 1; i++)
            {
                // Text before the first colon is the file name, and text from two characters after
                // it is the display name.
                var file = lines[i].Substring(0, lines[i].IndexOf(":"));
                var name = lines[i].Substring(lines[i].IndexOf(":") + 2);
                lessons.Add(new Lesson() { Name = name, FileName = file });
            }

            Lessons = lessons.ToArray();
        }

        public bool Equals(Course other)
        {
            // Equality rests on Autorun alone; Id, Name and Lessons are not compared.
            return other.Autorun == Autorun;
        }
    }

    public class Lesson
    {
        public string Name { get; set; }
        public string FileName { get; set; }
    }

}
