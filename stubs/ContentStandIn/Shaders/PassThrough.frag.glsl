// Draws the sprite's texture tinted by its colour.
uniform sampler2D TextureSampler;
varying vec4 vFrontColor;
varying vec4 vTexCoord0;

void main()
{
    gl_FragColor = texture2D(TextureSampler, vTexCoord0.xy) * vFrontColor;
}
